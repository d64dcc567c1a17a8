namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the 3D pyramid chart, a type that draws no data here; it holds none yet.
	/// </summary>
	public class Pyramid3DAppearance : ChartTypeAppearance
	{
		public Pyramid3DAppearance(IChartComponent component) : base(component)
		{
		}

		public void Reset()
		{
		}
	}
}
