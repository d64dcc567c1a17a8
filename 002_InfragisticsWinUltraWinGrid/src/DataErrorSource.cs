namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What the grid was doing when a data error happened.</summary>
	public enum DataErrorSource
	{
		Unspecified,
		CellUpdate,
		RowUpdate,
	}
}
