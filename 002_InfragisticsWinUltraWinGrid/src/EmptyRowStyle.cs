namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How empty rows are laid out: their cells under the data rows' cells, or with one empty cell over the part before the cells.</summary>
	public enum EmptyRowStyle
	{
		AlignWithDataRows,
		PrefixWithEmptyCell,
	}
}
