namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The axes of a scale; the first is the scale's axis.
	/// </summary>
	public class AxisCollection : GaugeCollectionBase
	{
		public AxisCollection()
			: base(null)
		{
		}

		public Axis this[int index]
		{
			get { return this.GetItem(index) as Axis; }
		}

		public int Add(Axis axis)
		{
			return this.AddItem(axis);
		}
	}
}
