using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A straight scale: its axis runs left to right from StartPosition to EndPosition (percent of the width), extents in percent of the height from the top.
	/// </summary>
	public class LinearGaugeScale : ExtentGaugeScale
	{
		#region Private members

		private double _StartPosition = 10;
		private double _EndPosition = 90;

		#endregion

		#region Properties

		public virtual double StartPosition
		{
			get { return this._StartPosition; }
			set
			{
				this._StartPosition = value;
				this.Invalidate();
			}
		}

		public virtual double EndPosition
		{
			get { return this._EndPosition; }
			set
			{
				this._EndPosition = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Methods

		protected internal override PointF GetPoint(Rectangle gaugeBounds, double fraction, double extent)
		{
			double position = this.StartPosition + fraction * (this.EndPosition - this.StartPosition);
			return new PointF(
				(float)(gaugeBounds.X + gaugeBounds.Width * position / 100),
				(float)(gaugeBounds.Y + gaugeBounds.Height * extent / 100));
		}

		protected internal override GaugeCollectionObject OnClone()
		{
			LinearGaugeScale scale = new LinearGaugeScale();
			scale._StartPosition = this._StartPosition;
			scale._EndPosition = this._EndPosition;
			return this.CopyTo(scale);
		}

		#endregion
	}
}
