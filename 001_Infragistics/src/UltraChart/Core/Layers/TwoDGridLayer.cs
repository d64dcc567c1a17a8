using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Range fixes shared by the two-dimensional axes.
	/// </summary>
	public static class TwoDGridLayer
	{
		/// <summary>A logarithmic axis whose minimum is at or below zero starts one power of LogBase below its maximum, or at 1.</summary>
		public static void FixMinimumForLogAxis(Axis axis, AxisItem axisItem)
		{
			if (axis.RulerType != NumericAxisType.Logarithmic || !(axis.Minimum is double) || (double)axis.Minimum > 0)
				return;
			double max = axis.Maximum is double ? (double)axis.Maximum : 1;
			axis.Minimum = max > 1 ? 1 : max / axis.LogBase;
		}
	}
}
