namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a fixed row stays while the others scroll; Default for a row that is not fixed.</summary>
	public enum FixedRowStyle
	{
		Default,
		Top,
		Bottom,
	}
}
