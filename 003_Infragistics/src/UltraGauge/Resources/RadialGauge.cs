/*
 * Draws a round gauge: a circular dial when a brush is set, then each scale's primitives on top of
 * it. SetComponent passes the host to the scales, and OnClone clones each scale so the copy owns
 * them.
 */
using System;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A round gauge: a dial filled with its brush, and its scales.
	/// </summary>
	public class RadialGauge : Gauge
	{
		private GaugeScaleCollection<RadialGaugeScale> _Scales;

		public RadialGauge()
			: base(null)
		{
			this._Scales = new GaugeScaleCollection<RadialGaugeScale>(this);
		}

		public GaugeScaleCollection<RadialGaugeScale> Scales
		{
			get { return this._Scales; }
		}

		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			if (this.BrushElement != null)
			{
				// The dial is a circle as wide as the smaller side, centred in the bounds; for
				// bounds (0,0,200,100), size is 100 and the dial lies at (50,0,100,100).
				int size = Math.Min(gaugeBounds.Width, gaugeBounds.Height);
				Ellipse dial = new Ellipse();
				dial.Element = this;
				dial.BrushElement = this.BrushElement;
				dial.Bounds = new Rectangle(gaugeBounds.X + (gaugeBounds.Width - size) / 2, gaugeBounds.Y + (gaugeBounds.Height - size) / 2, size, size);
				scene.Add(dial);
			}

			// Scales draw in collection order over the dial.
			for (int i = 0; i < this._Scales.Count; i++)
				this._Scales[i].FillSceneGraph(scene, gaugeBounds);
		}

		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			this._Scales.SetComponent(gaugeComponent);
		}

		protected internal override GaugeCollectionObject OnClone()
		{
			RadialGauge gauge = new RadialGauge();
			this.CopyTo(gauge);
			// The base settings are copied first, then each scale is cloned into the new
			// collection.
			for (int i = 0; i < this._Scales.Count; i++)
				gauge._Scales.Add((RadialGaugeScale)this._Scales[i].OnClone());

			return gauge;
		}
	}
}
