namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a header's check box sits beside its caption.</summary>
	public enum HeaderCheckBoxAlignment
	{
		Default,
		Left,
		Right,
		Top,
		Bottom,
	}
}
