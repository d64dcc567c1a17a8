using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base of the fills that paint gauge objects.
	/// </summary>
	public abstract class BrushElement : GaugeCollectionObject
	{
		protected BrushElement(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}

		/// <summary>
		/// A GDI+ brush that paints the bounds; the caller disposes it.
		/// </summary>
		public abstract Brush CreateBrush(RectangleF bounds);
	}
}
