namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base of the fills that paint gauge objects.
	/// </summary>
	public abstract class BrushElement : GaugeCollectionObject
	{
		protected BrushElement(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}
	}
}
