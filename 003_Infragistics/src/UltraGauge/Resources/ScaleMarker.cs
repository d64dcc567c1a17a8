using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A marker on an extent scale, drawn across it from StartExtent to EndExtent.
	/// </summary>
	public abstract class ScaleMarker : GaugeMarker
	{
		#region Private members

		private ExtentGaugeScale _Scale;
		private double _StartExtent;
		private double _EndExtent = 80;

		#endregion

		#region Constructor

		protected ScaleMarker()
			: base(null)
		{
		}

		#endregion

		#region Properties

		public virtual double StartExtent
		{
			get { return this._StartExtent; }
			set
			{
				this._StartExtent = value;
				this.Invalidate();
			}
		}

		public virtual double EndExtent
		{
			get { return this._EndExtent; }
			set
			{
				this._EndExtent = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Methods

		public override GaugeScale GetScale()
		{
			return this._Scale;
		}

		internal void SetScale(ExtentGaugeScale scale)
		{
			this._Scale = scale;
		}

		/// <summary>
		/// The fraction along the scale of the value shown (during a response the current value), snapped to Precision; NaN for none.
		/// </summary>
		protected double GetShownFraction()
		{
			if (this._Scale == null)
				return double.NaN;

			object value = this.Response.Enabled && this.Response.GetCurrentValue() != null ? this.Response.GetCurrentValue() : this.Value;
			double precision = MathUtil.GetDouble(this.Precision);
			if (precision > 0)
				value = Math.Round(this._Scale.Axis.NumericOf(value) / precision) * precision;

			return this._Scale.GetFraction(value);
		}

		/// <summary>
		/// Copies the key, extents, value, precision, visibility, fills and response settings to the marker, and returns it.
		/// </summary>
		protected ScaleMarker CopyTo(ScaleMarker marker)
		{
			marker.Key = this.Key;
			marker._StartExtent = this._StartExtent;
			marker._EndExtent = this._EndExtent;
			marker.Value = this.Value;
			marker.Precision = this.Precision;
			marker.Visible = this.Visible;
			if (this.BrushElement != null)
				marker.BrushElement = (BrushElement)this.BrushElement.OnClone();

			marker.StrokeElement = this.StrokeElement == null ? null : this.StrokeElement.Clone();
			marker.Response.RefreshRate = this.Response.RefreshRate;
			marker.Response.ResponseTime = this.Response.ResponseTime;
			marker.Response.StaticGain = this.Response.StaticGain;
			marker.Response.Enabled = this.Response.Enabled;
			return marker;
		}

		#endregion
	}
}
