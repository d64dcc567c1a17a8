namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The markers of a scale; each added marker takes the scale as its own.
	/// </summary>
	public class ScaleMarkerCollection : GaugeMarkerCollection
	{
		private ExtentGaugeScale _Scale;

		internal ScaleMarkerCollection(ExtentGaugeScale scale)
			: base(null)
		{
			this._Scale = scale;
		}

		public ScaleMarker this[int index]
		{
			get { return this.GetItem(index) as ScaleMarker; }
		}

		public int Add(ScaleMarker marker)
		{
			marker.SetScale(this._Scale);
			return this.AddItem(marker);
		}
	}
}
