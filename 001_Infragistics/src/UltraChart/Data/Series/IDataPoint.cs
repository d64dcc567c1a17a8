namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// One point of a series.
	/// </summary>
	public interface IDataPoint
	{
		bool Empty { get; set; }
		string Label { get; set; }
	}
}
