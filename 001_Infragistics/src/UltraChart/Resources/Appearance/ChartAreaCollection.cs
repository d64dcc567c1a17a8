/*
 * Holds the chart areas of one component and keeps each area pointed at the collection's
 * component. Every insert, remove or clear asks that component to drop its layer-level cache so
 * that the chart is redrawn.
 */
using System.Collections;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The areas of a composite chart; adding or removing one redraws the chart.
	/// </summary>
	public class ChartAreaCollection : CollectionBase
	{
		private IChartComponent component;

		public ChartAreaCollection(IChartComponent component)
		{
			this.component = component;
		}

		public int Add(ChartArea area)
		{
			return this.List.Add(area);
		}

		public void SetComponent(IChartComponent component)
		{
			this.component = component;
			foreach (ChartArea area in this.List)
				area.SetComponent(component);
		}

		/// <summary>
		/// The area receives the collection's component before the invalidate runs, so an area
		/// added after SetComponent shares the new component.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			((ChartArea)value).SetComponent(this.component);
			this.Invalidate();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			this.Invalidate();
		}

		protected override void OnClearComplete()
		{
			this.Invalidate();
		}

		private void Invalidate()
		{
			if (this.component != null)
				this.component.Invalidate(CacheLevel.LayerLevelCache);
		}
	}
}
