using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Turns series into columns: the n-th point of every series makes the n-th new series.
	/// </summary>
	public static class SeriesSwap
	{
		public static SeriesCollection Swap(SeriesCollection series)
		{
			SeriesCollection swapped = new SeriesCollection(series.component);
			swapped.SetNoUpdate(true);
			for (int column = 0; column < series.GetColumnCount(); column++)
			{
				NumericSeries target = new NumericSeries();
				target.Label = series.GetColumnLabel(column) as string;
				for (int row = 0; row < series.GetRowCount(); row++)
				{
					object value = series.GetObjectValue(row, column);
					target.Points.Add(new NumericDataPoint(value == null ? 0 : series.GetValue(row, column), series.GetRowLabel(row) as string, value == null));
				}
				swapped.Add(target);
			}
			return swapped;
		}
	}
}
