namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the 3D funnel chart, a type that draws no data here; it holds none yet.
	/// </summary>
	public class Funnel3DAppearance : ChartTypeAppearance
	{
		public Funnel3DAppearance(IChartComponent component) : base(component)
		{
		}

		public void Reset()
		{
		}
	}
}
