/*
 * Holds a time and a double. Setting NumericValue to a different number calls OnChanged; setting
 * TimeValue only stores it. The fields start at DateTime.MinValue and 0.
 */
using System;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A point with a time and a number.
	/// </summary>
	public class NumericTimeDataPoint : DataPointBase
	{
		private DateTime timeValue;
		private double numericValue;

		public DateTime TimeValue
		{
			get { return this.timeValue; }
			set { this.timeValue = value; }
		}

		public double NumericValue
		{
			get { return this.numericValue; }
			set
			{
				if (this.numericValue == value)
					return;
				this.numericValue = value;
				this.OnChanged();
			}
		}
	}
}
