using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The rows area of a row and a column scroll region: band headers and rows, top to bottom (this piece stands until the first-commit pieces come into the build).</summary>
	public partial class RowColRegionIntersectionUIElement : UIElement
	{
		/// <summary>The width a band is indented by for each level below band 0.</summary>
		internal const int BAND_INDENT = 20;

		/// <summary>The width of the area before a row that holds its expansion indicator.</summary>
		internal const int PREROW_WIDTH = 16;

		public RowColRegionIntersectionUIElement( UIElement parent ) : base( parent )
		{
		}

		public RowScrollRegion RowScrollRegion { get; internal set; }

		public ColScrollRegion ColScrollRegion { get; internal set; }

		/// <summary>The element's row and column scroll regions answer for their types.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( RowScrollRegion ) )
				return this.RowScrollRegion;

			if ( type == typeof( ColScrollRegion ) )
				return this.ColScrollRegion;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>A middle-button pan scrolls the rows while they don't all fit.</summary>
		protected override bool SupportsVerticalMousePanning
		{
			get { return this.RowScrollRegion.WillScrollbarBeShown( ); }
		}

		/// <summary>Pans below 200 pixels scroll one row a tick; larger ones a row for each 100 pixels, as .3.cs does.</summary>
		protected override void OnMousePanVertical( int delta )
		{
			int steps = Math.Abs( delta ) >= 200 ? Math.Abs( delta ) / 100 : 1;

			for ( int i = 0; i < steps; i++ )
				this.RowScrollRegion.Scroll( delta < 0 ? RowScrollAction.LineUp : RowScrollAction.LineDown );
		}


		internal static bool HasPreRowArea( UltraGridBand band )
		{
			foreach ( UltraGridBand other in band.Layout.Bands )
			{
				if ( other.ParentBand == band )
					return true;
			}

			return false;
		}

		/// <summary>The width of the row selector and the visible columns of a band.</summary>
		internal static int GetBandExtent( UltraGridBand band )
		{
			int extent = band.RowSelectorExtent;

			foreach ( ColumnHeader header in band.OrderedColumnHeaders )
				extent += header.Column.Width;

			return extent;
		}

		/// <summary>Places each visible row, with its band's headers above it where the region says so.</summary>
		protected override void PositionChildElements( )
		{
			ArrayList oldElements = new ArrayList( this.ChildElements );
			Rectangle rect = this.Rect;

			this.ChildElements.Clear( );

			foreach ( VisibleRow visibleRow in this.RowScrollRegion.VisibleRows )
			{
				UltraGridRow row = visibleRow.Row;
				UltraGridBand band = row.Band;
				int left = rect.Left + band.HierarchicalLevel * BAND_INDENT;
				int preRow = HasPreRowArea( band ) ? PREROW_WIDTH : 0;
				int top = rect.Top + visibleRow.GetTop( );

				if ( visibleRow.HasHeader )
				{
					UIElement headers = UIElement.ExtractExistingElement( oldElements, typeof( BandHeadersUIElement ), true, band );

					if ( null == headers )
						headers = new BandHeadersUIElement( this, band );

					headers.Rect = new Rectangle( left + preRow, top, GetBandExtent( band ), visibleRow.HeaderHeight );
					headers.DirtyChildElements( );
					this.ChildElements.Add( headers );
					top += visibleRow.HeaderHeight;
				}

				UIElement rowElement = UIElement.ExtractExistingElement( oldElements, typeof( RowUIElementBase ), true, row );

				if ( null == rowElement )
					rowElement = row.CreateRowUIElement( this );

				row.InitializeUIElement( rowElement );
				rowElement.Rect = new Rectangle( left, top, preRow + GetBandExtent( band ), row.Height );
				rowElement.DirtyChildElements( );
				this.ChildElements.Add( rowElement );
			}

			UltraGridLayout layout = this.RowScrollRegion.Layout;

			if ( layout.HasEmptyRowSettings && layout.EmptyRowSettings.ShowEmptyRowsResolved )
			{
				VisibleRow last = this.RowScrollRegion.VisibleRows.GetFirstLastScrollableRow( false, false );
				int top = null == last ? rect.Top : rect.Top + last.GetTop( ) + last.GetTotalHeight( );

				if ( top < rect.Bottom )
				{
					UIElement area = UIElement.ExtractExistingElement( oldElements, typeof( EmptyRowsAreaUIElement ), true ) ?? new EmptyRowsAreaUIElement( this );

					area.Rect = new Rectangle( rect.Left, top, rect.Width, rect.Bottom - top );
					area.DirtyChildElements( );
					this.ChildElements.Add( area );
				}
			}

			foreach ( UIElement old in oldElements )
				old.Dispose( );
		}

		/// <summary>Adds the visible row's element to the parent element at the rectangle, reusing an old element of the row where there is one; false for the last argument (or this stand-in) builds its children again.</summary>
		internal UIElement AddRowHelper( UIElement parentElement, UIElementsCollection oldElements, ref Rectangle rcElement, VisibleRow visibleRow, bool overlapTopBorder, bool offsetElementIfPossible )
		{
			UltraGridRow row = visibleRow.Row;

			if ( !rcElement.IntersectsWith( parentElement.Rect ) )
				return null;

			UIElement element = null == oldElements ? null : UIElement.ExtractExistingElement( oldElements, typeof( RowUIElementBase ), true, row );

			if ( null == element )
				element = row.CreateRowUIElement( parentElement );

			row.InitializeUIElement( element );
			element.Rect = rcElement;
			element.DirtyChildElements( );
			parentElement.ChildElements.Add( element );
			return element;
		}
	}
}
