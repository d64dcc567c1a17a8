namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>In which directions a cell of the row layout may be sized.</summary>
	public enum RowLayoutSizing
	{
		None,
		Horizontal,
		Vertical,
		Both
	}
}
