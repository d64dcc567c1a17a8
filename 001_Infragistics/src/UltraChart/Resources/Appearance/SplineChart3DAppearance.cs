namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the 3D spline chart, a type that draws no data here; it holds none yet.
	/// </summary>
	public class SplineChart3DAppearance : ChartTypeAppearance
	{
		public SplineChart3DAppearance(IChartComponent component) : base(component)
		{
		}

		public void Reset()
		{
		}
	}
}
