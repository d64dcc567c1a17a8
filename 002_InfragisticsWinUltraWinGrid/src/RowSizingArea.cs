namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where the mouse may size a row.</summary>
	public enum RowSizingArea
	{
		Default,
		RowSelectorsOnly,
		RowBordersOnly,
		EntireRow
	}
}
