namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The chart's drill-down settings.
	/// </summary>
	public class DrillDownAppearance : ChartAppearance
	{
	}
}
