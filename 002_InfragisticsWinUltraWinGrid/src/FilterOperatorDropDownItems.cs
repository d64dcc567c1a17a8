namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which operators a filter cell offers.</summary>
	public enum FilterOperatorDropDownItems
	{
		Default,
		None,
		All,
	}
}
