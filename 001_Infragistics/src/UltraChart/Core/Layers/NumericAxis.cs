using System;
using System.Collections;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// An axis of numbers on a linear or logarithmic ruler.
	/// </summary>
	public class NumericAxis : Axis
	{
		/// <summary>Pixels beyond this distance from the origin are drawn at it.</summary>
		private const double GdiLimit = 1000000;

		public NumericAxis(IChartComponent component, ChartCore core, AxisNumber axisNumber, LinearAxisType linearAxisType)
			: base(component, core, axisNumber)
		{
		}

		/// <summary>A pixel held inside the range GDI+ draws.</summary>
		public static double ConstrainForGdi(double value)
		{
			return Math.Max(-GdiLimit, Math.Min(GdiLimit, value));
		}

		private bool Logarithmic
		{
			get { return this.RulerType == NumericAxisType.Logarithmic && this.LogBase > 1; }
		}

		/// <summary>On a logarithmic ruler the logarithm; a value at or below zero sits at the minimum, or at its absolute value.</summary>
		protected override double Scale(double value)
		{
			if (!this.Logarithmic)
				return value;
			if (value < 0 && this.LogNegativeHandling == LogNegativeHandling.Absolute)
				value = -value;
			if (value <= 0)
				value = this.ToDouble(this.Minimum);
			return value > 0 ? Math.Log(value, this.LogBase) : 0;
		}

		/// <summary>On a logarithmic ruler one tick at each power of LogBase.</summary>
		protected override ArrayList GetTickValues()
		{
			if (!this.Logarithmic)
				return base.GetTickValues();
			ArrayList ticks = new ArrayList();
			double min = this.ToDouble(this.Minimum);
			double max = this.ToDouble(this.Maximum);
			if (min <= 0 || max <= 0)
				return ticks;
			for (double power = Math.Ceiling(Math.Log(min, this.LogBase) - 1e-9); power <= Math.Log(max, this.LogBase) + 1e-9; power++)
				ticks.Add(Math.Pow(this.LogBase, power));
			return ticks;
		}
	}
}
