namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An appearance bound to a chart component from the start.
	/// </summary>
	public class ChartAppearance : AppearanceHelper
	{
		public ChartAppearance()
		{
		}

		public ChartAppearance(IChartComponent component)
		{
			this.component = component;
		}
	}
}
