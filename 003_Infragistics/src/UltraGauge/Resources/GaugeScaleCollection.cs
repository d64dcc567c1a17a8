namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The scales of a gauge; each added scale takes the gauge as its own.
	/// </summary>
	public class GaugeScaleCollection<TScale> : GaugeCollectionBase where TScale : GaugeScale
	{
		private Gauge _Gauge;

		internal GaugeScaleCollection(Gauge gauge)
			: base(null)
		{
			this._Gauge = gauge;
		}

		public TScale this[int index]
		{
			get { return this.GetItem(index) as TScale; }
		}

		public int Add(TScale scale)
		{
			scale.SetGauge(this._Gauge);
			return this.AddItem(scale);
		}
	}
}
