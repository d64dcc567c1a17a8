using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Lays the visible rows of a row scroll region out for the grid's view style.</summary>
	internal class ViewStyleBase
	{
		private readonly UltraGridLayout layout;

		internal ViewStyleBase( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>Places the row under the last one inserted, as the single and multi-band styles stack rows.</summary>
		internal void InternalOrientVisibleRowForward( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
		{
			VisibleRow last = context.lastRowInserted;

			visibleRow.SetTop( last.GetTop( ) + last.GetTotalHeight( ) );
			context.lastRowInserted = visibleRow;
		}

		/// <summary>True when the grid shows the rows of more than one band.</summary>
		internal bool IsMultiBandDisplay
		{
			get { return this.layout.Bands.Count > 1; }
		}

		/// <summary>True when child bands are laid out beside their parents instead of below them.</summary>
		internal bool HasMultiRowTiers
		{
			get { return ViewStyleBand.Horizontal == this.layout.ViewStyleBand; }
		}

		internal bool IsOutlookGroupBy
		{
			get { return ViewStyleBand.OutlookGroupBy == this.layout.ViewStyleBand; }
		}

		internal bool SupportsGroupByRows
		{
			get { return this.IsOutlookGroupBy; }
		}

		/// <summary>True when the top band keeps its headers fixed at the top or bottom of the rows area.</summary>
		internal bool HasFixedHeaders
		{
			get { return this.layout.Bands.Count > 0 && this.BandHasFixedHeaders( this.layout.Bands[0] ); }
		}

		internal bool BandHasFixedHeaders( UltraGridBand band )
		{
			return HeaderPlacement.FixedOnTop == band.HeaderPlacementResolved || HeaderPlacement.FixedOnBottom == band.HeaderPlacementResolved;
		}

		internal void GetFixedHeaderBands( VisibleRowsCollection visibleRows, UltraGridBand[] fixedBands, ref int fixedBandCount )
		{
			fixedBandCount = 0;

			foreach ( UltraGridBand band in this.GetFixedHeaderBands( visibleRows ) )
				fixedBands[fixedBandCount++] = band;
		}

		/// <summary>The bands in view whose headers are fixed, in band order: the top band, and the bands of the visible rows with their parent bands.</summary>
		private List<UltraGridBand> GetFixedHeaderBands( IEnumerable visibleRows )
		{
			List<UltraGridBand> shown = new List<UltraGridBand>( );

			foreach ( VisibleRow vr in visibleRows )
			{
				for ( UltraGridBand band = vr.Band; null != band && !shown.Contains( band ); band = band.ParentBand )
					shown.Add( band );
			}

			return this.layout.Bands.Cast<UltraGridBand>( ).Where( band => ( 0 == band.Index || shown.Contains( band ) ) && this.BandHasFixedHeaders( band ) ).ToList( );
		}

		/// <summary>The height of the tallest fixed headers, to which multi-row tiers align theirs.</summary>
		internal int GetFixedHeaderHeight( )
		{
			return this.layout.Bands.Cast<UltraGridBand>( ).Where( this.BandHasFixedHeaders ).Select( band => band.GetTotalHeaderHeight( ) ).DefaultIfEmpty( ).Max( );
		}

		/// <summary>The height the fixed headers of the visible rows' bands take above them, or below them where onBottom: stacked, or in one line with multi-row tiers.</summary>
		internal int GetFixedHeadersExtent( IEnumerable visibleRows, bool onBottom )
		{
			List<UltraGridBand> bands = this.GetFixedHeaderBands( visibleRows ).FindAll( band => onBottom == ( HeaderPlacement.FixedOnBottom == band.HeaderPlacementResolved ) );

			if ( this.HasMultiRowTiers )
				return 0 == bands.Count ? 0 : this.GetFixedHeaderHeight( );

			return bands.Sum( band => band.GetTotalHeaderHeight( ) );
		}

		/// <summary>The width of the group-by connectors to the left of the band's rows: one indent for each group-by column where group-by rows show.</summary>
		internal int CalcGroupByConnectorsExtent( UltraGridBand band )
		{
			return this.SupportsGroupByRows && band.HasSortedColumns ? band.SortedColumns.GroupBySortColumnsCount * band.IndentationGroupByRowResolved : 0;
		}

		/// <summary>In the vertical multi-band view where a band has more than one child band, each child band collapses on its own under its headers.</summary>
		internal bool CanCollapseChildBands( )
		{
			return this.IsMultiBandDisplay && !this.HasMultiRowTiers && this.layout.Bands.Cast<UltraGridBand>( ).Any( band => band.GetChildBandCount( true ) > 1 );
		}
	}
}
