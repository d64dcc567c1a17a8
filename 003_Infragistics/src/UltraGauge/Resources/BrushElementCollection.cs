namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The fills of a gauge object; the first is the one drawn.
	/// </summary>
	public class BrushElementCollection : GaugeCollectionBase
	{
		public BrushElementCollection()
			: base(null)
		{
		}

		public BrushElement this[int index]
		{
			get { return this.GetItem(index) as BrushElement; }
		}

		public int Add(BrushElement brushElement)
		{
			return this.AddItem(brushElement);
		}
	}
}
