using System;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// An axis of times, laid out by their ticks.
	/// </summary>
	public class TimeAxis : Axis
	{
		public TimeAxis(IChartComponent component, ChartCore core, AxisNumber axisNumber)
			: base(component, core, axisNumber)
		{
		}

		protected override object TickValue(double value)
		{
			return new DateTime((long)Math.Max(DateTime.MinValue.Ticks, Math.Min(DateTime.MaxValue.Ticks, value)));
		}
	}
}
