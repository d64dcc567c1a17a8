namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>When a cell's button shows.</summary>
	public enum ButtonDisplayStyle
	{
		OnMouseEnter,
		Always,
		OnCellActivate,
		OnRowActivate,
	}
}
