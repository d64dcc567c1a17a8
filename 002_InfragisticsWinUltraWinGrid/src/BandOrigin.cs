namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A part of a band's rows whose origin or extent is measured.</summary>
	public enum BandOrigin
	{
		PreRowArea,
		RowSelector,
		RowCellArea,
	}
}
