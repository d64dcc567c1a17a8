namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The output a chart is rendered to.
	/// </summary>
	public enum RenderingType
	{
		Image,
		Flash,
		Svg
	}
}
