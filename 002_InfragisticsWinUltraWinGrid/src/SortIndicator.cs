namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Sort state of a column: none, ascending, descending, or sorting disabled.</summary>
	public enum SortIndicator
	{
		None,
		Ascending,
		Descending,
		Disabled,
	}
}
