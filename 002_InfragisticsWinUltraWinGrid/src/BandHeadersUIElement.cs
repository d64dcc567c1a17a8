using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A band's column headers, side by side above the band's rows.</summary>
	public class BandHeadersUIElement : UIElement
	{
		public BandHeadersUIElement( UIElement parent, UltraGridBand band ) : base( parent )
		{
			this.PrimaryContext = band;
		}

		public UltraGridBand Band
		{
			get { return (UltraGridBand)this.PrimaryContext; }
		}

		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			int left = this.Rect.Left;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			foreach ( ColumnHeader header in this.Band.OrderedColumnHeaders )
			{
				UIElement element = UIElement.ExtractExistingElement( oldElems, typeof( HeaderUIElement ), true, header );

				if ( null == element )
					element = new HeaderUIElement( this, header );

				int width = header.RowSelectorExtent + header.Column.Width;
				element.Rect = new Rectangle( left, this.Rect.Top, width, this.Rect.Height );
				element.DirtyChildElements( );
				this.ChildElements.Add( element );
				left += width;
			}

			oldElems.DisposeElements( );
		}
	}
}
