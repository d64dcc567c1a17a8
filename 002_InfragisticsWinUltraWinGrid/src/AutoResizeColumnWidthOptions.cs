namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a column's auto-size measures.</summary>
	[System.Flags]
	public enum AutoResizeColumnWidthOptions
	{
		IncludeHeader = 1,
		IncludeCells = 2,
		IncludeSummaryRows = 4,
		IncludeTextAndImageOnlyInHeaders = 8,
	}
}
