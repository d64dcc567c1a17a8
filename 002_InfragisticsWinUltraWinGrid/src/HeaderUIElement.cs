using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column header: its caption, and the sort indicator when the column is sorted.</summary>
	public class HeaderUIElement : HeaderUIElementBase
	{
		public HeaderUIElement( UIElement parent, HeaderBase header ) : base( parent )
		{
			this.PrimaryContext = header;
		}

		public HeaderBase Header
		{
			get { return (HeaderBase)this.PrimaryContext; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.Header.ResolveAppearance( ref appearance, requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements( )
		{
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( TextUIElement ), true );
			SortIndicatorUIElement sortIndicator = (SortIndicatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( SortIndicatorUIElement ), true );
			Rectangle rect = this.RectInsideBorders;

			this.ChildElements.Clear( );

			// The first header also spans the row selectors.
			rect.X += this.Header.RowSelectorExtent;
			rect.Width -= this.Header.RowSelectorExtent;

			SortIndicator sort = this.Header.SortIndicator;

			if ( SortIndicator.Ascending == sort || SortIndicator.Descending == sort )
			{
				if ( null == sortIndicator )
					sortIndicator = new SortIndicatorUIElement( this );

				rect.Width -= SortIndicatorUIElement.SORTIND_WIDTH;
				sortIndicator.Rect = new Rectangle( rect.Right, rect.Y, SortIndicatorUIElement.SORTIND_WIDTH, rect.Height );
				this.ChildElements.Add( sortIndicator );
			}

			if ( null == text )
				text = new TextUIElement( this, null );

			text.Text = this.Header.Caption;
			text.Rect = Rectangle.Inflate( rect, -1, 0 );
			this.ChildElements.Add( text );
		}
	}
}
