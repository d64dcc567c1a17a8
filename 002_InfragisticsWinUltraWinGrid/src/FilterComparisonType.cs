namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether filters compare text case-sensitively.</summary>
	public enum FilterComparisonType
	{
		Default,
		CaseInsensitive,
		CaseSensitive,
	}
}
