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
		Composite,
		/// <summary>The axes of a single chart, in AxisNumber order; the core uses default ones when none is handed out.</summary>
		AxisX,
		AxisY,
		AxisX2,
		AxisY2,
		/// <summary>The four titles, in the order the core lays them out.</summary>
		TitleTop,
		TitleLeft,
		TitleRight,
		TitleBottom,
		Legend,
		Border
	}
}
