namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the 3D point chart, a type that draws no data here; it holds none yet.
	/// </summary>
	public class PointChart3DAppearance : ChartTypeAppearance
	{
		public PointChart3DAppearance(IChartComponent component) : base(component)
		{
		}

		public void Reset()
		{
		}
	}
}
