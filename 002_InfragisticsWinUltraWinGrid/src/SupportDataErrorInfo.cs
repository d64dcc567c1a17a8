namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether the errors of rows whose items implement IDataErrorInfo are shown for the rows, the cells, or both.</summary>
	public enum SupportDataErrorInfo
	{
		Default,
		None,
		RowsOnly,
		CellsOnly,
		RowsAndCells,
	}
}
