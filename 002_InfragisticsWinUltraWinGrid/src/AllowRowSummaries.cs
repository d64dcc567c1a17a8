namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether the user can add summaries for a column.</summary>
	public enum AllowRowSummaries
	{
		Default,
		False,
		True,
		BasedOnDataType,
	}
}
