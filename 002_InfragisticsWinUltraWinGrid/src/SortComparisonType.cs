namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether sorting compares text case-sensitively.</summary>
	public enum SortComparisonType
	{
		Default,
		CaseInsensitive,
		CaseSensitive,
	}
}
