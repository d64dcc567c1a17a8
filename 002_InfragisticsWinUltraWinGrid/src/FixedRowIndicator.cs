namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a row selector shows to fix or unfix its row.</summary>
	public enum FixedRowIndicator
	{
		Default,
		None,
		Button
	}
}
