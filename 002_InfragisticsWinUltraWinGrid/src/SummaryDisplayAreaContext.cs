namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which footer a summary footer stands for: its display areas, or the group-by row it sums in.</summary>
	internal class SummaryDisplayAreaContext
	{
		private readonly SummaryDisplayAreas displayAreas;
		private readonly UltraGridGroupByRow groupByRowContext;

		/// <summary>The footer below a collection's rows, scrolling with them.</summary>
		internal static readonly SummaryDisplayAreaContext BottomScrollingSummariesContext = new SummaryDisplayAreaContext( SummaryDisplayAreas.Bottom );

		internal SummaryDisplayAreaContext( SummaryDisplayAreas displayAreas )
		{
			this.displayAreas = displayAreas;
		}

		internal SummaryDisplayAreaContext( UltraGridGroupByRow groupByRow )
		{
			this.displayAreas = SummaryDisplayAreas.InGroupByRows;
			this.groupByRowContext = groupByRow;
		}

		internal UltraGridGroupByRow GroupByRowContext
		{
			get { return this.groupByRowContext; }
		}

		internal bool IsGroupByRowSummaries
		{
			get { return null != this.groupByRowContext; }
		}

		/// <summary>True for a footer above the rows.</summary>
		internal bool IsDisplayAreaTop
		{
			get { return 0 == ( this.displayAreas & ( SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed ) ) && 0 != ( this.displayAreas & ( SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed ) ); }
		}

		/// <summary>True for a footer that stays at the top or bottom of the rows area while the rows scroll.</summary>
		internal bool IsFixed
		{
			get { return SummaryDisplayAreas.TopFixed == this.displayAreas || SummaryDisplayAreas.BottomFixed == this.displayAreas; }
		}

		/// <summary>True when the summary shows in this footer.</summary>
		internal bool Contains( SummarySettings summary )
		{
			return 0 != ( summary.SummaryDisplayArea & this.displayAreas );
		}
	}
}
