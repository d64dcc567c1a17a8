/*
 * Draws a range as a band: the scale turns StartValue and EndValue into fractions along it and
 * builds a polygon between InnerExtent and OuterExtent, and the range then fills and outlines it
 * with its own brush and stroke. A range whose scale is not an extent scale, or whose values give
 * no fraction, adds nothing.
 */
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A range drawn as a band along its scale, from StartValue to EndValue and across from InnerExtent to OuterExtent.
	/// </summary>
	public class ScaleRange : GaugeRange
	{
		#region Private members

		private double _InnerExtent = 70;
		private double _OuterExtent = 80;

		#endregion

		#region Constructor

		public ScaleRange()
			: base(null)
		{
		}

		#endregion

		#region Properties

		public virtual double InnerExtent
		{
			get { return this._InnerExtent; }
			set
			{
				this._InnerExtent = value;
				this.Invalidate();
			}
		}

		public virtual double OuterExtent
		{
			get { return this._OuterExtent; }
			set
			{
				this._OuterExtent = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Methods

		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			ExtentGaugeScale scale = this.Scale as ExtentGaugeScale;
			// Only an extent scale can place points across the scale, so any other scale leaves
			// the range undrawn.
			if (scale == null)
				return;

			double start = scale.GetFraction(this.StartValue);
			double end = scale.GetFraction(this.EndValue);
			// A value the scale cannot place yields NaN, and a band needs both ends.
			if (double.IsNaN(start) || double.IsNaN(end))
				return;

			Polygon band = scale.CreateBand(this, gaugeBounds, start, end, this.InnerExtent, this.OuterExtent);
			band.BrushElement = this.BrushElement;
			band.StrokeElement = this.StrokeElement;
			// Ranges drawn later cover earlier ones where the bands overlap.
			scene.Add(band);
		}

		protected internal override GaugeCollectionObject OnClone()
		{
			ScaleRange range = new ScaleRange();
			// The brush and the stroke are cloned below so the copy does not share them with this
			// range; a null stroke stays null.
			range.Key = this.Key;
			range.StartValue = this.StartValue;
			range.EndValue = this.EndValue;
			range.Visible = this.Visible;
			range._InnerExtent = this._InnerExtent;
			range._OuterExtent = this._OuterExtent;
			if (this.BrushElement != null)
				range.BrushElement = (BrushElement)this.BrushElement.OnClone();

			range.StrokeElement = this.StrokeElement == null ? null : this.StrokeElement.Clone();
			return range;
		}

		#endregion
	}
}
