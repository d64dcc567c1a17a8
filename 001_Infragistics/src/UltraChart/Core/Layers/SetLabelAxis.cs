using System;
using System.Collections;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// An axis of items (the data's columns, or every point series by series) labelled from the data.
	/// </summary>
	public class SetLabelAxis : Axis
	{
		private readonly SetLabelAxisType setLabelAxisType;

		/// <summary>True when the layers stack their series, one item a column.</summary>
		public bool stackIt;

		public SetLabelAxis(IChartComponent component, ChartCore core, AxisNumber axisNumber, SetLabelAxisType setLabelAxisType)
			: base(component, core, axisNumber)
		{
			this.setLabelAxisType = setLabelAxisType;
		}

		/// <summary>The groups of the data, or null when the data holds none.</summary>
		public IGroupSpacing GetGroupSpacing()
		{
			return this.ChartData as IGroupSpacing;
		}

		/// <summary>One item a group, from 0.</summary>
		public void SetMinAndMax(IGroupSpacing spacing)
		{
			if (spacing == null)
				return;
			this.Minimum = 0d;
			this.Maximum = (double)(spacing.GroupCount - 1);
		}

		/// <summary>A tick at each whole item in the range.</summary>
		protected override ArrayList GetTickValues()
		{
			ArrayList ticks = new ArrayList();
			for (int item = (int)Math.Ceiling(this.ToDouble(this.Minimum) - 1e-9); item <= this.ToDouble(this.Maximum) + 1e-9; item++)
				ticks.Add(item);
			return ticks;
		}

		/// <summary>The item's label: the column label, or by series the label of the index-th point over all series; none past the data.</summary>
		protected override string GetLabel(object value, int index)
		{
			IChartData data = this.ChartData;
			int item = (int)value;
			string label = null;
			if (data != null && this.setLabelAxisType == SetLabelAxisType.GroupBySeries && !this.stackIt && data is SeriesCollection)
			{
				foreach (ISeries series in (SeriesCollection)data)
				{
					IProvideDataPoints points = series.GetPoints();
					int count = points != null ? points.Count : 0;
					if (item < count)
					{
						label = points[item].Label;
						break;
					}
					item -= count;
				}
			}
			else if (data != null && item >= 0 && item < data.GetColumnCount())
				label = System.Convert.ToString(data.GetColumnLabel(item));
			return this.FormatLabel(value, label ?? (data == null ? item.ToString() : ""));
		}
	}
}
