namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a header offers to fix its column or group in place.</summary>
	public enum FixedHeaderIndicator
	{
		Default,
		None,
		Button,
		InSwapDropDown,
	}
}
