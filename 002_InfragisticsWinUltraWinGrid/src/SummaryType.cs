namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a summary computes over its column's cells; Formula computes the summary's formula through the grid's calc manager; External takes the value an ExternalSummaryValue handler sets.</summary>
	public enum SummaryType
	{
		Average,
		Count,
		Maximum,
		Minimum,
		Sum,
		Formula,
		External,
	}
}
