namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which rows a column's auto-size measures.</summary>
	public enum PerformAutoSizeType
	{
		None,
		VisibleRows,
		AllRowsInBand,
		DisplayedCellsInColumn,
	}
}
