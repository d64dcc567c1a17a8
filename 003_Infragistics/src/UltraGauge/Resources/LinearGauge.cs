/*
 * Draws a straight gauge: it adds the background rectangle when a brush is set, then lets each
 * scale add its own primitives, so the scales draw over the background. SetComponent and OnClone
 * pass the host and the copying on to the scales.
 */
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A straight gauge: a rectangle filled with its brush, and its scales.
	/// </summary>
	public class LinearGauge : Gauge
	{
		private GaugeScaleCollection<LinearGaugeScale> _Scales;

		public LinearGauge()
			: base(null)
		{
			this._Scales = new GaugeScaleCollection<LinearGaugeScale>(this);
		}

		public GaugeScaleCollection<LinearGaugeScale> Scales
		{
			get { return this._Scales; }
		}

		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			if (this.BrushElement != null)
				scene.Add(this.CreateRectangle(gaugeBounds));

			// Scales are added in collection order, so a later scale draws over an earlier one.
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
			LinearGauge gauge = new LinearGauge();
			// CopyTo copies the gauge's own settings; each scale is cloned separately so the copy
			// owns its scales.
			this.CopyTo(gauge);
			for (int i = 0; i < this._Scales.Count; i++)
				gauge._Scales.Add((LinearGaugeScale)this._Scales[i].OnClone());

			return gauge;
		}
	}
}
