namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The chart-wide appearances that IChartComponent.GetChartAppearance hands out.
	/// </summary>
	public enum ChartAppearanceTypes
	{
		Line,
		ScatterLine,
		ColumnLine,
		Stack,
		Data,
		Empty,
		Histogram,
		Series,
		Composite
	}
}
