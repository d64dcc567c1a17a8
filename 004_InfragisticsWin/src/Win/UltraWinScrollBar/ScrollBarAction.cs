namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// A scrolling step: a line or a page toward the first or last value, or straight to the top or bottom.
	/// </summary>
	public enum ScrollBarAction
	{
		LineFirst = 0,
		LineLast = 1,
		PageFirst = 2,
		PageLast = 3,
		Top = 4,
		Bottom = 5
	}
}
