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

		/// <summary>Headers scroll with the rows: no band keeps its headers fixed at the top.</summary>
		internal bool HasFixedHeaders
		{
			get { return false; }
		}

		internal bool BandHasFixedHeaders( UltraGridBand band )
		{
			return this.HasFixedHeaders;
		}

		/// <summary>The bands of the visible rows whose headers stay fixed; none while headers scroll.</summary>
		internal void GetFixedHeaderBands( VisibleRowsCollection visibleRows, UltraGridBand[] fixedBands, ref int fixedBandCount )
		{
			fixedBandCount = 0;
		}

		internal int GetFixedHeaderHeight( )
		{
			return 0;
		}

		/// <summary>The width of the group-by connectors to the left of the band's rows: one indent for each group-by column where group-by rows show.</summary>
		internal int CalcGroupByConnectorsExtent( UltraGridBand band )
		{
			return this.SupportsGroupByRows && band.HasSortedColumns ? band.SortedColumns.GroupBySortColumnsCount * band.IndentationGroupByRowResolved : 0;
		}

		/// <summary>Child bands can't be collapsed on their own: a row shows all its child bands or none.</summary>
		internal bool CanCollapseChildBands( )
		{
			return false;
		}
	}
}
