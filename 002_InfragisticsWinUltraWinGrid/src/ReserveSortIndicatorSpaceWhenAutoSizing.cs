namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether auto-size leaves room for the sort indicator.</summary>
	public enum ReserveSortIndicatorSpaceWhenAutoSizing
	{
		Default,
		Never,
		OnlyWhenAutoSorting,
		Always,
	}
}
