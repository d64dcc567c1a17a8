namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>When adjacent equal cells merge.</summary>
	public enum MergedCellStyle
	{
		Default,
		Never,
		Always,
		OnlyWhenSorted,
	}
}
