namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a column's label sits beside its cell in the row layout.</summary>
	public enum LabelPosition
	{
		Default,
		None,
		Top,
		Bottom,
		Left,
		Right,
		LabelOnly,
	}
}
