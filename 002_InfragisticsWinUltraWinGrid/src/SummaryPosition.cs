namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a summary shows in its footer.</summary>
	public enum SummaryPosition
	{
		Left,
		Center,
		Right,
		UseSummaryPositionColumn,
	}
}
