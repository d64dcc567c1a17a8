namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a click on a cell does.</summary>
	public enum CellClickAction
	{
		Default,
		Edit,
		RowSelect,
		CellSelect,
		EditAndSelectText,
	}
}
