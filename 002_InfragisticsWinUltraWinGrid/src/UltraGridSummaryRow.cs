namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The special row that stands for a rows collection's summaries, so that a column's auto-size measures their text.</summary>
	public class UltraGridSummaryRow : UltraGridSpecialRowBase
	{
		internal UltraGridSummaryRow(RowsCollection parentCollection) : base(parentCollection)
		{
		}

		public override bool IsSummaryRow
		{
			get { return true; }
		}
	}
}
