namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How finely a heat map blends its colours.
	/// </summary>
	public enum HeatMapRenderQuality
	{
		LowQuality
	}
}
