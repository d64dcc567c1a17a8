/*
 * Maps a fraction along the scale and an extent across it to a point on a circle centred in the
 * gauge bounds. The angle runs linearly from StartAngle to EndAngle, and the radius is the
 * extent's percent of half the smaller side.
 */
using System;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A round scale: its axis runs clockwise from StartAngle to EndAngle (degrees from 3 o'clock), extents in percent of the radius.
	/// </summary>
	public class RadialGaugeScale : ExtentGaugeScale
	{
		#region Private members

		/// <summary>
		/// The defaults sweep 270 degrees, from 135 round to 405.
		/// </summary>
		private double _StartAngle = 135;
		private double _EndAngle = 405;

		#endregion

		#region Properties

		public virtual double StartAngle
		{
			get { return this._StartAngle; }
			set
			{
				this._StartAngle = value;
				this.Invalidate();
			}
		}

		public virtual double EndAngle
		{
			get { return this._EndAngle; }
			set
			{
				this._EndAngle = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Methods

		protected internal override PointF GetPoint(Rectangle gaugeBounds, double fraction, double extent)
		{
			// Screen y grows downward, so larger angles turn clockwise; with the defaults,
			// fraction 0.5 gives 270 degrees, where cos is 0 and sin is -1, which is the top of
			// the circle.
			double angle = (this.StartAngle + fraction * (this.EndAngle - this.StartAngle)) * Math.PI / 180;
			// For bounds 200 by 100 and extent 80, the radius is 100 / 2 * 80 / 100 = 40.
			double radius = Math.Min(gaugeBounds.Width, gaugeBounds.Height) / 2.0 * extent / 100;
			return new PointF(
				(float)(gaugeBounds.X + gaugeBounds.Width / 2.0 + radius * Math.Cos(angle)),
				(float)(gaugeBounds.Y + gaugeBounds.Height / 2.0 + radius * Math.Sin(angle)));
		}

		protected internal override GaugeCollectionObject OnClone()
		{
			RadialGaugeScale scale = new RadialGaugeScale();
			scale._StartAngle = this._StartAngle;
			scale._EndAngle = this._EndAngle;
			return this.CopyTo(scale);
		}

		#endregion
	}
}
