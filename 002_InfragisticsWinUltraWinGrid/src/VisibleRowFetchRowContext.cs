namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a row scroll region carries while it lays out its visible rows one after another.</summary>
	internal class VisibleRowFetchRowContext
	{
		internal readonly RowScrollRegion rsr;
		internal VisibleRow lastRowInserted;

		internal VisibleRowFetchRowContext(RowScrollRegion rsr)
		{
			this.rsr = rsr;
		}
	}
}
