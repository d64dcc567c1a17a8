namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Data whose labels are grouped by series, as a label axis lays them out.
	/// </summary>
	public interface IProvideGroupedLabels
	{
		/// <summary>The number of points over all series.</summary>
		int ItemCountTotal { get; }
	}
}
