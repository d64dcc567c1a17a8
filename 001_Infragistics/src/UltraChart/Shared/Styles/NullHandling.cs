namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a missing value is plotted.
	/// </summary>
	public enum NullHandling
	{
		Zero,
		DontPlot,
		InterpolateSimple,
		InterpolateCustom
	}
}
