namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An object that carries the chart component its items belong to.
	/// </summary>
	public interface IProvideChartComponent
	{
		IChartComponent ChartComponent { get; set; }
	}
}
