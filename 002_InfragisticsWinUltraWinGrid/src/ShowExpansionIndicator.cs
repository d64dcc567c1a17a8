namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>When a row shows its expansion indicator.</summary>
	public enum ShowExpansionIndicator
	{
		Default,
		Always,
		Never,
	}
}
