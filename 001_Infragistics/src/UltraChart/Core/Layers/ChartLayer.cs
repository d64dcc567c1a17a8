namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Base of the layers that fill a chart's scene.
	/// </summary>
	public abstract class ChartLayer
	{
	}
}
