using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A bar along the scale from the axis start to the marker's value, across from StartExtent to EndExtent.
	/// </summary>
	public class BarMarker : ScaleMarker
	{
		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			double fraction = this.GetShownFraction();
			if (double.IsNaN(fraction))
				return;

			Polygon bar = ((ExtentGaugeScale)this.GetScale()).CreateBand(this, gaugeBounds, 0, fraction, this.StartExtent, this.EndExtent);
			bar.BrushElement = this.BrushElement;
			bar.StrokeElement = this.StrokeElement;
			scene.Add(bar);
		}

		protected internal override GaugeCollectionObject OnClone()
		{
			return this.CopyTo(new BarMarker());
		}
	}
}
