namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The ranges of a scale; each added range takes the scale as its own.
	/// </summary>
	public class ScaleRangeCollection : GaugeRangeCollection
	{
		private ExtentGaugeScale _Scale;

		internal ScaleRangeCollection(ExtentGaugeScale scale)
			: base(null)
		{
			this._Scale = scale;
		}

		public ScaleRange this[int index]
		{
			get { return this.GetRange(index) as ScaleRange; }
		}

		public int Add(ScaleRange range)
		{
			range.SetScale(this._Scale);
			return this.AddItem(range);
		}
	}
}
