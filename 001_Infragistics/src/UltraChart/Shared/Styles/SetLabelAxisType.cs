namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a label axis lays out its items.
	/// </summary>
	public enum SetLabelAxisType
	{
		ContinuousData,
		GroupBySeries,
		DateData
	}
}
