using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the row elements: the pre-row area with the expansion indicator, the row selector and the cell area, left to right.</summary>
	public abstract class RowUIElementBase : UIElement
	{
		protected RowUIElementBase( UIElement parent ) : base( parent )
		{
		}

		public UltraGridRow Row
		{
			get { return this.PrimaryContext as UltraGridRow; }
		}

		protected abstract RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems );

		protected abstract RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems );

		protected abstract PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems );

		protected override void PositionChildElements( )
		{
			UltraGridBand band = this.Row.Band;
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			Rectangle rect = this.Rect;
			int left = rect.Left;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			if ( band.PreRowAreaExtent > 0 )
			{
				left = this.AddChild( this.CreatePreRowAreaUIElement( oldElems ), left, band.PreRowAreaExtent );
			}

			if ( band.RowSelectorExtent > 0 )
				left = this.AddChild( this.CreateRowSelectorUIElement( oldElems ), left, band.RowSelectorExtent );

			this.AddChild( this.CreateRowCellAreaUIElement( oldElems ), left, rect.Right - left );
			oldElems.DisposeElements( );
		}

		private int AddChild( UIElement element, int left, int width )
		{
			element.Rect = new Rectangle( left, this.Rect.Top, width, this.Rect.Height );
			element.DirtyChildElements( );
			this.ChildElements.Add( element );
			return left + width;
		}
	}
}
