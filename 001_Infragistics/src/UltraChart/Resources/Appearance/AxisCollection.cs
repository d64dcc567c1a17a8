using System.Collections;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The axes of a chart area; adding or removing one redraws the chart.
	/// </summary>
	public class AxisCollection : CollectionBase
	{
		private IChartComponent component;

		public AxisCollection(IChartComponent component)
		{
			this.component = component;
		}

		public int Add(AxisItem axis)
		{
			return this.List.Add(axis);
		}

		public void SetComponent(IChartComponent component)
		{
			this.component = component;
			foreach (AxisItem axis in this.List)
				axis.SetComponent(component);
		}

		/// <summary>A new collection holding the same axes, so the layers' axes stay theirs.</summary>
		public AxisCollection Clone()
		{
			AxisCollection clone = new AxisCollection(this.component);
			clone.InnerList.AddRange(this.InnerList);
			return clone;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((AxisItem)value).SetComponent(this.component);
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
