/*
 * Holds the composite chart's layer appearances as a typed list. Inserting a layer hands it the
 * collection's component, and any insert, removal or clear invalidates that component's
 * layer-level cache unless SetNoUpdate(true) holds updates. GetDataMinimum and GetDataMaximum scan
 * every layer's visible series, after turning rows into columns when the layer asks, and keep the
 * extreme value across layers.
 */
using System;
using System.Collections;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The layers of a composite chart; a change redraws the chart unless updates are held.
	/// </summary>
	public class ChartLayerCollection : CollectionBase
	{
		private IChartComponent component;
		private bool noUpdate;

		public ChartLayerCollection(IChartComponent component)
		{
			this.component = component;
		}

		public ChartLayerAppearance this[int index]
		{
			get { return (ChartLayerAppearance)this.List[index]; }
		}

		public int Add(ChartLayerAppearance layer)
		{
			return this.List.Add(layer);
		}

		public void SetComponent(IChartComponent component)
		{
			this.component = component;
			// Layers already in the list get the new component too, not only those added later.
			foreach (ChartLayerAppearance layer in this.List)
				layer.SetComponent(component);
		}

		public void SetNoUpdate(bool noUpdate)
		{
			this.noUpdate = noUpdate;
		}

		public bool GetNoUpdate()
		{
			return this.noUpdate;
		}

		/// <summary>The least value of the layers' series, stacked layers by their column totals.</summary>
		public object GetDataMinimum(AxisDataType type)
		{
			return this.GetDataLimit(type, true);
		}

		/// <summary>The greatest value of the layers' series, stacked layers by their column totals.</summary>
		public object GetDataMaximum(AxisDataType type)
		{
			return this.GetDataLimit(type, false);
		}

		private object GetDataLimit(AxisDataType type, bool min)
		{
			object result = null;
			foreach (ChartLayerAppearance layer in this.List)
			{
				SeriesCollection series = layer.SwapRowsAndColumns ? SeriesSwap.Swap(layer.Series.GetVisibleSeries()) : layer.Series.GetVisibleSeries();
				if (series.Count == 0)
					continue;
				object value = min ? series.GetDataMinimum(type) : series.GetDataMaximum(type);
				// A chart type is treated as stacked when its name contains "Stack"; its limit
				// also considers each column's sum over all rows.
				if (type == AxisDataType.Numeric && layer.ChartType.ToString().IndexOf("Stack") >= 0)
				{
					double total = 0;
					for (int column = 0; column < series.GetColumnCount(); column++)
					{
						double sum = 0;
						for (int row = 0; row < series.GetRowCount(); row++)
							sum += series.GetValue(row, column);
						// For column sums 5 and 9, the minimum pass keeps 5 and the maximum keeps
						// 9. If there are no columns, total stays 0 and still takes part in the
						// comparison.
						total = column == 0 ? sum : (min ? Math.Min(total, sum) : Math.Max(total, sum));
					}
					value = min ? Math.Min((double)value, total) : Math.Max((double)value, total);
				}
				if (result == null || (min ? Comparer.Default.Compare(value, result) < 0 : Comparer.Default.Compare(value, result) > 0))
					result = value;
			}
			// When no layer has visible series, the result is DateTime.MinValue for a time axis
			// and 0 for any other.
			return result ?? (type == AxisDataType.Time ? (object)DateTime.MinValue : 0d);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ChartLayerAppearance)value).SetComponent(this.component);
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
			if (this.component != null && !this.noUpdate)
				this.component.Invalidate(CacheLevel.LayerLevelCache);
		}
	}
}
