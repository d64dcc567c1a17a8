using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of a row's cell area: one cell element for each visible column, left to right.</summary>
	public abstract class RowCellAreaUIElementBase : UIElement
	{
		protected RowCellAreaUIElementBase( UIElement parent ) : base( parent )
		{
		}

		public UltraGridRow Row
		{
			get { return ( (RowUIElementBase)this.Parent ).Row; }
		}

		protected abstract CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems );

		protected override void PositionChildElements( )
		{
			UltraGridRow row = this.Row;
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			int left = this.Rect.Left;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection dims = row.Band.UseRowLayoutResolved ? row.GetLayoutItemDimensions( ) : null;

			foreach ( ColumnHeader header in row.Band.OrderedColumnHeaders )
			{
				CellUIElementBase cell = this.CreateCellUIElement( oldElems );
				cell.InitializeCell( header.Column, row );
				Rectangle itemRect;
				if ( null == dims )
					cell.Rect = new Rectangle( left, this.Rect.Top, header.Column.Width, this.Rect.Height );
				else if ( dims.TryGetValue( header.Column, out itemRect ) )
					cell.Rect = new Rectangle( this.Rect.Left + itemRect.X, this.Rect.Top + itemRect.Y, itemRect.Width, itemRect.Height );
				else
					continue;
				cell.DirtyChildElements( );
				this.ChildElements.Add( cell );
				left += header.Column.Width;
			}

			oldElems.DisposeElements( );
		}

		/// <summary>The size the row layout places the cells in.</summary>
		internal Size GetLayoutContainerSize( )
		{
			return this.RectInsideBorders.Size;
		}

		/// <summary>Redraws the row the mouse enters or leaves, so its hot-tracked look follows the mouse.</summary>
		internal static void OnMouseEnterLeaveHelper( UIElement element, bool enter )
		{
			UIElement row = element.GetAncestor( typeof( RowUIElementBase ) );

			if ( null != row && GridUtils.IsRowHotTracking( element ) )
				row.Invalidate( );
		}
	}
}
