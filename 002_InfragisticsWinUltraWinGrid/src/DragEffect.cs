using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A grid's header drag in progress.</summary>
	internal class DragEffect
	{
		private DragStrategyColumn strategy;
		private Point dropPoint;

		/// <summary>Takes the drag to show.</summary>
		internal void Setup( DragStrategyColumn strategy )
		{
			this.strategy = strategy;
		}

		/// <summary>Shows the drag over its grid.</summary>
		internal void Display( )
		{
			this.strategy.Grid.Invalidate( );
		}

		/// <summary>Follows the mouse, at a point of the grid's client area.</summary>
		internal void DragMove( Point point )
		{
			this.dropPoint = point;
		}

		/// <summary>Ends the drag: unless canceled, groups the rows by its columns when the last point is on the group-by box, else drops its headers before or after the grid's column header under it.</summary>
		internal bool EndDrag( bool canceled )
		{
			DragStrategyColumn strategy = this.strategy;
			this.strategy = null;

			if ( null == strategy || canceled )
				return false;

			UIElement element = strategy.Grid.DisplayLayout.UIElement.ElementFromPoint( this.dropPoint );

			if ( null != element && null != element.GetAncestor( typeof( GroupByBoxUIElement ) ) )
				return strategy.GroupBy( );

			HeaderUIElement target = null == element ? null : element.GetAncestor( typeof( HeaderUIElement ) ) as HeaderUIElement;

			return null != target && strategy.Drop( target.Header as ColumnHeader, this.dropPoint.X > target.Rect.X + target.Rect.Width / 2 );
		}
	}
}
