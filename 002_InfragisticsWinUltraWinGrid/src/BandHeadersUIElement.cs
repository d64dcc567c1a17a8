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

		private System.Windows.Forms.AccessibleObject accessibilityObject;

		/// <summary>The headers' accessible object, named after the band's caption.</summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null == this.accessibilityObject )
					this.accessibilityObject = new UIElementAccessibleObject( this, System.Windows.Forms.AccessibleRole.Row, this.Band.Header.Caption );

				return this.accessibilityObject;
			}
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
