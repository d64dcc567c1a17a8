namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a summary computes over its column's cells.</summary>
	public enum SummaryType
	{
		Average,
		Count,
		Maximum,
		Minimum,
		Sum,
	}
}
