namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The special row that stands for a rows collection's summary footer: it shows as the footer above or below the rows, and a column's auto-size measures its text.</summary>
	public class UltraGridSummaryRow : UltraGridSpecialRowBase
	{
		private readonly SummaryDisplayAreaContext summaryDisplayAreaContext;

		internal UltraGridSummaryRow(RowsCollection parentCollection) : this(parentCollection, SummaryDisplayAreaContext.BottomScrollingSummariesContext)
		{
		}

		internal UltraGridSummaryRow(RowsCollection parentCollection, SummaryDisplayAreaContext summaryDisplayAreaContext) : base(parentCollection)
		{
			this.summaryDisplayAreaContext = summaryDisplayAreaContext;
		}

		public override bool IsSummaryRow
		{
			get { return true; }
		}

		/// <summary>The footer the row stands for.</summary>
		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get { return this.summaryDisplayAreaContext; }
		}

		/// <summary>A summary row for the summaries a group-by row shows of its rows; null where no summary shows in group-by rows.</summary>
		internal static UltraGridSummaryRow GetInGroupByRowSummaryContext(UltraGridGroupByRow groupByRow)
		{
			UltraGridSummaryRow row = new UltraGridSummaryRow(groupByRow.Rows, new SummaryDisplayAreaContext(groupByRow));
			return row.BaseHeight > 0 ? row : null;
		}

		internal bool ShouldDisplaySummaryFooterCaption
		{
			get { return this.ParentCollection.SummaryValues.GetCaptionAreaHeight(this.summaryDisplayAreaContext) > 0; }
		}

		/// <summary>True when the summary shows in this row's footer.</summary>
		internal bool IsSummaryVisible(SummarySettings summary)
		{
			return this.summaryDisplayAreaContext.Contains(summary);
		}

		/// <summary>The footer is as tall as its caption, summaries and borders.</summary>
		internal override int BaseHeight
		{
			get { return this.ParentCollection.SummaryValues.GetSummaryFooterHeight(this.summaryDisplayAreaContext); }
		}

		/// <summary>A fixed footer stays at the top or bottom of the rows area.</summary>
		internal override FixedRowStyle FixedResolvedLocation
		{
			get { return !this.summaryDisplayAreaContext.IsFixed ? FixedRowStyle.Default : this.summaryDisplayAreaContext.IsDisplayAreaTop ? FixedRowStyle.Top : FixedRowStyle.Bottom; }
		}

		internal override bool IsUIElementCompatible(UIElement parent, UIElement elem)
		{
			return elem is SummaryFooterUIElement;
		}

		internal override bool HasSameContext(UIElement parent, UIElement elem)
		{
			SummaryFooterUIElement footer = elem as SummaryFooterUIElement;
			return null != footer && footer.Rows == this.ParentCollection && footer.SummaryDisplayAreaContext == this.summaryDisplayAreaContext;
		}

		internal override UIElement CreateRowUIElement(UIElement parent)
		{
			return new SummaryFooterUIElement(parent, this.ParentCollection, this.summaryDisplayAreaContext);
		}

		/// <summary>Sets the footer to the rows, and has its values read again.</summary>
		internal override void InitializeUIElement(UIElement elem)
		{
			SummaryFooterUIElement footer = (SummaryFooterUIElement)elem;
			footer.Initialize(this.ParentCollection, this.summaryDisplayAreaContext);
			footer.DirtyChildElements();

			foreach (UIElement area in footer.ChildElements)
				area.DirtyChildElements();
		}
	}
}
