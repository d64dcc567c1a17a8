/*
 * Keeps the chart component that a composite chart's legend list belongs to.
 */
using System.Collections;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The legends of a composite chart.
	/// </summary>
	public class CompositeLegendCollection : CollectionBase
	{
		private IChartComponent component;

		public CompositeLegendCollection(IChartComponent component)
		{
			this.component = component;
		}

		/// <summary>
		/// Replaces the component given at construction, and nothing else.
		/// </summary>
		public void SetComponent(IChartComponent component)
		{
			this.component = component;
		}
	}
}
