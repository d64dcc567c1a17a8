namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Which dimension of a pyramid or funnel stands for the values.
	/// </summary>
	public enum HierarchicalChartAxis
	{
		HeightWithSlopeConstant
	}
}
