namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a band's column headers are shown.</summary>
	public enum HeaderPlacement
	{
		Default,
		RepeatOnBreak,
		OncePerGroupedRowIsland,
		FixedOnTop,
		FixedOnBottom,
		OutsideBorder,
		OutsideBorderSynced,
	}
}
