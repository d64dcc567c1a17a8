namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base of the appearance of a scale's tick marks.
	/// </summary>
	public abstract class GaugeScaleTickmarkAppearance : GaugeAppearanceObject
	{
		protected GaugeScaleTickmarkAppearance(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}
	}
}
