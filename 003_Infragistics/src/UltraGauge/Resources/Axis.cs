namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A numeric axis from StartValue to EndValue; maps values to numbers and back.
	/// </summary>
	public class Axis : GaugeCollectionObject
	{
		#region Private members

		private double _StartValue;
		private double _EndValue = 100.0;

		#endregion

		#region Constructor

		public Axis()
			: base(null)
		{
		}

		#endregion

		#region Properties

		public virtual double StartValue
		{
			get { return this._StartValue; }
			set
			{
				this._StartValue = value;
				this.Invalidate();
			}
		}

		public virtual double EndValue
		{
			get { return this._EndValue; }
			set
			{
				this._EndValue = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// The number of a value on this axis (NaN for no value).
		/// </summary>
		public virtual double NumericOf(object value)
		{
			return MathUtil.GetDouble(value);
		}

		/// <summary>
		/// The value at a number on this axis.
		/// </summary>
		public virtual object InverseNumericOf(double numeric)
		{
			return numeric;
		}

		/// <summary>
		/// The length of the axis, end less start.
		/// </summary>
		public virtual double GetNumericRange()
		{
			return this.EndValue - this.StartValue;
		}

		protected internal override GaugeCollectionObject OnClone()
		{
			Axis axis = new Axis();
			axis.StartValue = this.StartValue;
			axis.EndValue = this.EndValue;
			axis.Key = this.Key;
			return axis;
		}

		#endregion
	}
}
