/*
 * Holds one double beside the label and empty flag of DataPointBase. Setting Value to a different
 * number calls OnChanged; setting the same number does nothing.
 */
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A point with one number.
	/// </summary>
	public class NumericDataPoint : DataPointBase
	{
		private double value;

		public NumericDataPoint() : this(0, "", false)
		{
		}

		public NumericDataPoint(double value, string label, bool empty) : base(label, empty)
		{
			this.value = value;
		}

		public double Value
		{
			get { return this.value; }
			set
			{
				if (this.value == value)
					return;
				this.value = value;
				this.OnChanged();
			}
		}
	}
}
