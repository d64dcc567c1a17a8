namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How the cards of a card-view band are sized.</summary>
	public enum CardStyle
	{
		Default,
		MergedLabels,
		StandardLabels,
		Compressed,
		VariableHeight,
	}
}
