namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The control that hosts the gauge objects: repaints them and raises their events.
	/// </summary>
	public interface IGaugeComponent
	{
		void Invalidate();

		void OnMarkerValueChanged(MarkerEventArgs e);
	}
}
