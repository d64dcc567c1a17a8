namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which number, if any, the row selectors show.</summary>
	public enum RowSelectorNumberStyle
	{
		Default,
		None,
		RowIndex,
		ListIndex,
	}
}
