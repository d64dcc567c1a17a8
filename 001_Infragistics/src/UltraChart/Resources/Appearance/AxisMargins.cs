using System.ComponentModel;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Pixels kept free at the near (minimum) and far (maximum) ends of an axis.
	/// </summary>
	public class AxisMargins : ChartAppearance
	{
		[DefaultValue(0)]
		public int Near { get; set; }

		[DefaultValue(0)]
		public int Far { get; set; }

		/// <summary>Moves the axis's mapped ends inward by the margins.</summary>
		public void FixMargin(Axis axis)
		{
			int direction = axis.MapMaximum >= axis.MapMinimum ? 1 : -1;
			axis.MapMinimum += direction * this.Near;
			axis.MapMaximum -= direction * this.Far;
		}
	}
}
