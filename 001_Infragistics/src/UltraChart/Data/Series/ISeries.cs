namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A named, labelled set of points.
	/// </summary>
	public interface ISeries
	{
		string Key { get; set; }
		string Label { get; set; }
		bool Visible { get; set; }
		IProvideDataPoints GetPoints();
	}
}
