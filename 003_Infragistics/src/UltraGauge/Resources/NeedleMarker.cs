/*
 * Draws a needle as a triangle whose base is centred at StartExtent and whose tip is at EndExtent,
 * both placed by the scale at the shown value's fraction. Nothing is drawn without a fraction or
 * when both ends meet.
 */
using System;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A needle pointing at the marker's value: a wedge Width pixels wide at StartExtent, pointed at EndExtent.
	/// </summary>
	public class NeedleMarker : ScaleMarker
	{
		private float _Width = 6;

		public virtual float Width
		{
			get { return this._Width; }
			set
			{
				this._Width = value;
				this.Invalidate();
			}
		}

		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			// NaN when there is no scale or no usable value.
			double fraction = this.GetShownFraction();
			if (double.IsNaN(fraction))
				return;

			ExtentGaugeScale scale = (ExtentGaugeScale)this.GetScale();
			PointF from = scale.GetPoint(gaugeBounds, fraction, this.StartExtent);
			PointF to = scale.GetPoint(gaugeBounds, fraction, this.EndExtent);
			float length = (float)Math.Sqrt((to.X - from.X) * (to.X - from.X) + (to.Y - from.Y) * (to.Y - from.Y));
			// Equal ends give no direction, and dividing by a zero length below would fail.
			if (length == 0)
				return;

			// (x, y) is the perpendicular to the needle scaled to half the Width; from (0,0) to
			// (0,10) with Width 6 gives x = -3 and y = 0, so the base corners are (-3,0) and
			// (3,0).
			float x = -(to.Y - from.Y) / length * this.Width / 2;
			float y = (to.X - from.X) / length * this.Width / 2;
			Polygon needle = new Polygon();
			needle.Element = this;
			needle.BrushElement = this.BrushElement;
			needle.StrokeElement = this.StrokeElement;
			needle.Points.AddRange(new PointF[] { new PointF(from.X + x, from.Y + y), to, new PointF(from.X - x, from.Y - y) });
			scene.Add(needle);
		}

		protected internal override GaugeCollectionObject OnClone()
		{
			NeedleMarker needle = new NeedleMarker();
			// Only Width is copied here; CopyTo copies the rest.
			needle._Width = this._Width;
			return this.CopyTo(needle);
		}
	}
}
