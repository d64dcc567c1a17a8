namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the 3D cone chart, a type that draws no data here; it holds none yet.
	/// </summary>
	public class Cone3DAppearance : ChartTypeAppearance
	{
		public Cone3DAppearance(IChartComponent component) : base(component)
		{
		}

		public void Reset()
		{
		}
	}
}
