namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The chart's legend; its settings come with the legend layer.
	/// </summary>
	public class LegendAppearance : ChartAppearance
	{
		public LegendAppearance(IChartComponent component) : base(component)
		{
		}

		public bool ShouldSerialize()
		{
			return false;
		}
	}
}
