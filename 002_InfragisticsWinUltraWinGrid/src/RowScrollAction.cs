namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A scrolling step of a row scroll region.</summary>
	public enum RowScrollAction
	{
		LineUp,
		LineDown,
		PageUp,
		PageDown,
		Top,
		Bottom,
	}
}
