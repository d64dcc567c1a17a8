using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The tick marks of a scale: one every Frequency values, drawn across the scale from StartExtent to EndExtent.
	/// </summary>
	public class GaugeScaleTickmarkAppearance : GaugeAppearanceObject
	{
		#region Private members

		private double _Frequency = 1.0;
		private double _StartExtent = 80;
		private double _EndExtent = 90;
		private StrokeElement _StrokeElement;

		#endregion

		#region Constructor

		public GaugeScaleTickmarkAppearance(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
			this._StrokeElement = new StrokeElement(gaugeComponent);
			this._StrokeElement.Color = Color.Black;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The distance in values between two tick marks; none are drawn for zero or less.
		/// </summary>
		public virtual double Frequency
		{
			get { return this._Frequency; }
			set
			{
				this._Frequency = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Where the tick marks start across the scale, in percent of its extent.
		/// </summary>
		public virtual double StartExtent
		{
			get { return this._StartExtent; }
			set
			{
				this._StartExtent = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Where the tick marks end across the scale, in percent of its extent.
		/// </summary>
		public virtual double EndExtent
		{
			get { return this._EndExtent; }
			set
			{
				this._EndExtent = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// The colour and thickness of the tick marks.
		/// </summary>
		public virtual StrokeElement StrokeElement
		{
			get { return this._StrokeElement; }
		}

		#endregion

		#region Methods

		internal void CopyTo(GaugeScaleTickmarkAppearance tickmarks)
		{
			tickmarks._Frequency = this._Frequency;
			tickmarks._StartExtent = this._StartExtent;
			tickmarks._EndExtent = this._EndExtent;
			tickmarks._StrokeElement = this._StrokeElement.Clone();
		}

		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			this._StrokeElement.SetComponent(gaugeComponent);
		}

		#endregion
	}
}
