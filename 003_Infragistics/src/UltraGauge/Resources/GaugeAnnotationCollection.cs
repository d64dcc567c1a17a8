/*
 * Holds annotations by index; Add goes through the base's AddItem, which gives each non-null
 * annotation the collection's component, when one is set.
 */
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The annotations drawn over a control's gauges.
	/// </summary>
	public class GaugeAnnotationCollection : GaugeCollectionBase
	{
		protected internal GaugeAnnotationCollection(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}

		public GaugeAnnotation this[int index]
		{
			// The "as" cast gives null for an item that isn't an annotation.
			get { return this.GetItem(index) as GaugeAnnotation; }
		}

		public int Add(GaugeAnnotation annotation)
		{
			return this.AddItem(annotation);
		}
	}
}
