namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How many items of a kind a click selects: none, one, or several (Ctrl and Shift extending the selection).</summary>
	public enum SelectType
	{
		Default,
		None,
		Single,
		Extended,
	}
}
