namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which rows a double click on a column's edge sizes the column to.</summary>
	public enum ColumnAutoSizeMode
	{
		Default,
		None,
		VisibleRows,
		SiblingRowsOnly,
		AllRowsInBand,
	}
}
