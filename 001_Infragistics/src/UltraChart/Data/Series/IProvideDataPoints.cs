namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The points of a series, in order.
	/// </summary>
	public interface IProvideDataPoints
	{
		int Count { get; }
		IDataPoint this[int index] { get; }
		int IndexOf(object point);
	}
}
