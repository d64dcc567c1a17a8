namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The kind of chart; the control accepts 0 to 52 and keeps one appearance per value, at the fixed slots below.
	/// </summary>
	public enum ChartType
	{
		ColumnChart,
		LineChart,
		PieChart,
		DoughnutChart,
		RadarChart,
		PolarChart,
		ScatterChart,
		BubbleChart,
		HeatMapChart,
		CandleChart,
		GanttChart,
		BoxChart,
		ParetoChart,
		ProbabilityChart,
		HistogramChart,
		ColumnLineChart,
		ScatterLineChart,
		StackBarChart,
		StackColumnChart,
		StackLineChart,
		StackAreaChart,
		StackSplineChart,
		StackSplineAreaChart,
		Stack3DBarChart,
		Stack3DColumnChart,
		PointChart3D = 42,
		FunnelChart = 44,
		FunnelChart3D = 45,
		PyramidChart = 46,
		PyramidChart3D = 47,
		ConeChart3D = 48,
		SplineChart3D = 49,
		SplineAreaChart3D = 50,
		/// <summary>Chart areas of the CompositeChart appearance, each with its own axes and layers.</summary>
		Composite = 51,
		TreeMapChart = 52
	}
}
