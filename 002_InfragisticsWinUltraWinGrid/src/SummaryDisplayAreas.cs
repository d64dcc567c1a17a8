namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which footers a summary shows in.</summary>
	[System.Flags]
	public enum SummaryDisplayAreas
	{
		None = 0,
		Top = 1,
		TopFixed = 2,
		Bottom = 4,
		BottomFixed = 8,
		InGroupByRows = 16,
		GroupByRowsFooter = 32,
		RootRowsFootersOnly = 64,
	}
}
