namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The direction a column sorts in first.</summary>
	public enum SortDirection
	{
		Default,
		Ascending,
		Descending,
	}
}
