namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Groups of layout properties to copy or save.</summary>
	[System.Flags]
	public enum PropertyCategories
	{
		ValueLists = 1,
		All = -1,
	}
}
