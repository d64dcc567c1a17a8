namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which rows a header's check box stands for: those under the header, or all the band's.</summary>
	public enum HeaderCheckBoxSynchronization
	{
		Default,
		RowsCollection,
		Band,
	}
}
