namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a click on a column header does.</summary>
	public enum HeaderClickAction
	{
		Default,
		Select,
		SortSingle,
		SortMulti,
	}
}
