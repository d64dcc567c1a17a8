namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How rows are grouped by a column's values.</summary>
	public enum GroupByMode
	{
		Default,
		Value,
		Text,
	}
}
