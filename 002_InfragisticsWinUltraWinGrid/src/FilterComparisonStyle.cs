namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether filters compare a cell's value, its text, or either.</summary>
	public enum FilterComparisonStyle
	{
		Default,
		ValueOnly,
		DisplayTextOnly,
		ValueOrDisplayText,
	}
}
