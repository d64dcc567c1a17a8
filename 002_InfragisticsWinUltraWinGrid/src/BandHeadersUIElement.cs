using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A band's column headers, side by side above the band's rows (in row layout, laid out as the cells are).</summary>
	public class BandHeadersUIElement : UIElement
	{
		private RowsCollection rows;
		private UltraGridRow row;
		private Rectangle clipSelfRect = Rectangle.Empty;
		private int verifiedRowChildElementsCacheVersion = -1;

		public BandHeadersUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>Shows the band's headers, above the rows given (null where the headers stand alone) and the row given (null for a card area or fixed headers).</summary>
		internal void InitializeBand( UltraGridBand band, bool forceAlignLeft, RowsCollection rows, UltraGridRow row )
		{
			this.PrimaryContext = band;
			this.rows = rows;
			this.row = row;
			this.clipSelfRect = Rectangle.Empty;

			// The headers are placed again once the grid's elements were dirtied, as the rows are.
			if ( this.verifiedRowChildElementsCacheVersion != band.Layout.RowChildElementsCacheVersion )
			{
				this.verifiedRowChildElementsCacheVersion = band.Layout.RowChildElementsCacheVersion;
				this.DirtyChildElements( );
			}
		}

		/// <summary>The band, its header, the rows and the row the headers stand for; no parent's rows or row.</summary>
		public override object GetContext( System.Type type, bool checkParentElementContexts )
		{
			if ( typeof( BandHeader ) == type )
				return this.Band.Header;

			if ( typeof( RowsCollection ) == type )
				return this.rows;

			if ( typeof( UltraGridRow ) == type )
				return this.row;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>Cuts the headers' drawing to the rectangle (headers of a row cut off partway); empty draws them whole.</summary>
		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}

		protected override bool ClipSelf
		{
			get { return !this.clipSelfRect.IsEmpty; }
		}

		public override Region Region
		{
			get { return this.clipSelfRect.IsEmpty ? base.Region : new Region( this.clipSelfRect ); }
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

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			// In row layout the headers are laid out as the cells are, over the cell area right of the row selectors.
			if ( this.Band.UseRowLayoutResolved )
			{
				Point origin = new Point( this.Rect.Left + this.Band.RowSelectorExtent, this.Rect.Top );
				Size size = new Size( this.Band.GetExtent( BandOrigin.RowCellArea ), this.Rect.Height );

				foreach ( KeyValuePair<Infragistics.Win.Layout.ILayoutItem, Rectangle> item in this.Band.GetLayoutManager( true ).GetLayoutItemDimensions( new LayoutContainerCalcSize( size ), null ) )
					this.AddHeader( oldElems, (HeaderBase)item.Key, new Rectangle( origin + (Size)item.Value.Location, item.Value.Size ) );

				oldElems.DisposeElements( );
				return;
			}

			// Group headers, where groups show, span their columns above the column headers.
			int top = this.Rect.Top + this.Band.GroupHeadersHeight;

			if ( top > this.Rect.Top )
				this.AddHeaders( oldElems, this.Band.OrderedHeaders, this.Rect.Top, top );

			this.AddHeaders( oldElems, this.Band.OrderedColumnHeaders, top, this.Rect.Bottom );
			oldElems.DisposeElements( );
		}

		/// <summary>Places the headers side by side from the left (the first over the row selectors), between the top and bottom given.</summary>
		private void AddHeaders( UIElementsCollection oldElems, HeadersCollection headers, int top, int bottom )
		{
			int left = this.Rect.Left + ( 0 == headers.Count ? 0 : headers[0].RowSelectorExtent );

			foreach ( KeyValuePair<HeaderBase, int> placed in this.Band.GetHeadersInDrawOrder( (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true ), headers ) )
			{
				HeaderBase header = placed.Key;
				this.AddHeader( oldElems, header, new Rectangle( left + placed.Value - header.RowSelectorExtent, top, header.RowSelectorExtent + header.Extent, bottom - top ) );
			}
		}

		/// <summary>Under fixed headers the unfixed headers scroll, cut off at the element's edges.</summary>
		protected override bool ClipChildren
		{
			get { return this.Band.UseFixedHeaders; }
		}

		private void AddHeader( UIElementsCollection oldElems, HeaderBase header, Rectangle rect )
		{
			UIElement element = UIElement.ExtractExistingElement( oldElems, typeof( HeaderUIElement ), true, header ) ?? new HeaderUIElement( this, header );
			element.Rect = rect;
			element.DirtyChildElements( );
			this.ChildElements.Add( element );
		}
	}
}
