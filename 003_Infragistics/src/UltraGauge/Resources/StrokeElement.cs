namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The outline settings of a gauge object.
	/// </summary>
	public class StrokeElement : GaugeAppearanceObject
	{
		public StrokeElement(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}

		public virtual StrokeElement Clone()
		{
			return new StrokeElement(this.GaugeComponent);
		}
	}
}
