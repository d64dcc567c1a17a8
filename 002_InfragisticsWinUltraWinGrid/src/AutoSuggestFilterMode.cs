namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How typed text matches items suggested in a filter cell.</summary>
	public enum AutoSuggestFilterMode
	{
		Default,
		StartsWith,
		Contains,
	}
}
