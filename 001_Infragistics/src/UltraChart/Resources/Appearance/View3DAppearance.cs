namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The view of the 3D chart types, which draw no data here.
	/// </summary>
	public class View3DAppearance : ChartAppearance
	{
		public View3DAppearance(IChartComponent component) : base(component)
		{
		}

		public bool ShouldSerialize()
		{
			return false;
		}
	}
}
