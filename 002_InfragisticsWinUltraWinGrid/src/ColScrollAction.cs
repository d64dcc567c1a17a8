namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A horizontal scrolling step of a column scroll region.</summary>
	public enum ColScrollAction
	{
		LineLeft,
		LineRight,
		PageLeft,
		PageRight,
		Left,
		Right,
	}
}
