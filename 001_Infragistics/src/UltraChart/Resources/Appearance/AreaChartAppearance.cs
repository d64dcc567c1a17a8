namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the area chart types.
	/// </summary>
	public class AreaChartAppearance : ChartTypeAppearance
	{
		public AreaChartAppearance()
		{
		}

		public AreaChartAppearance(IChartComponent component) : base(component)
		{
		}
	}
}
