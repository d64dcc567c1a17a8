namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a column header shows a check box for the column's cells.</summary>
	public enum HeaderCheckBoxVisibility
	{
		Default,
		Never,
		Always,
	}
}
