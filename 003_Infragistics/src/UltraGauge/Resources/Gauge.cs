namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base of every gauge.
	/// </summary>
	public abstract class Gauge : GaugeCollectionObject
	{
		protected Gauge(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}
	}
}
