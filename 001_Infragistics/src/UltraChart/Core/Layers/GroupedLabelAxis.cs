using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// A label axis whose items are the points of every series, grouped series by series.
	/// </summary>
	public class GroupedLabelAxis : SetLabelAxis
	{
		public GroupedLabelAxis(IChartComponent component, ChartCore core, AxisNumber axisNumber)
			: base(component, core, axisNumber, SetLabelAxisType.GroupBySeries)
		{
		}
	}
}
