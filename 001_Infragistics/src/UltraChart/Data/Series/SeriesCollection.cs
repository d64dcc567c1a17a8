using System;
using System.Collections;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The chart's series; as chart data, one row a series and one column a point index.
	/// </summary>
	public class SeriesCollection : ChartAppearance, IEnumerable, IChartData, IProvideGroupedLabels, IGroupSpacing
	{
		private ArrayList list = new ArrayList();

		public SeriesCollection(IChartComponent chartComponent) : base(chartComponent)
		{
		}

		public ISeries this[int index]
		{
			get { return (ISeries)this.list[index]; }
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public int Add(ISeries series)
		{
			int index = this.list.Add(series);
			this.Attach(series);
			this.Changed();
			return index;
		}

		public void AddRange(ISeries[] series)
		{
			foreach (ISeries s in series)
			{
				this.list.Add(s);
				this.Attach(s);
			}
			this.Changed();
		}

		public void Clear()
		{
			this.list.Clear();
			this.Changed();
		}

		/// <summary>A new collection holding the same series.</summary>
		public SeriesCollection Clone()
		{
			SeriesCollection clone = new SeriesCollection(this.component);
			clone.list.AddRange(this.list);
			return clone;
		}

		public ISeries[] ToArray()
		{
			return (ISeries[])this.list.ToArray(typeof(ISeries));
		}

		/// <summary>A new collection of the visible series.</summary>
		public SeriesCollection GetVisibleSeries()
		{
			SeriesCollection visible = new SeriesCollection(this.component);
			foreach (ISeries series in this.list)
			{
				if (series.Visible)
					visible.list.Add(series);
			}
			return visible;
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		public override void SetComponent(IChartComponent chartComponent)
		{
			base.SetComponent(chartComponent);
			foreach (ISeries series in this.list)
				this.Attach(series);
		}

		private void Attach(ISeries series)
		{
			SeriesBase seriesBase = series as SeriesBase;
			if (seriesBase != null && this.component != null)
				seriesBase.ChartComponent = this.component;
		}

		private void Changed()
		{
			if (this.component != null && !this.GetNoUpdate())
				this.component.Invalidate(CacheLevel.LayerLevelCache);
		}

		#region Axis ranges

		/// <summary>The least value as a double, or for Time the earliest time of the time points.</summary>
		public object GetDataMinimum(AxisDataType type)
		{
			return type == AxisDataType.Time ? (object)this.GetTimeLimit(true) : this.GetDataMin();
		}

		/// <summary>The greatest value as a double, or for Time the latest time of the time points.</summary>
		public object GetDataMaximum(AxisDataType type)
		{
			return type == AxisDataType.Time ? (object)this.GetTimeLimit(false) : this.GetDataMax();
		}

		/// <summary>
		/// As GetDataMinimum, but on a logarithmic ruler the least value above 0 (1 when there is none).
		/// </summary>
		public object GetDataMinimumHelper(AxisDataType type, NumericAxisType rulerType)
		{
			if (type != AxisDataType.Numeric || rulerType != NumericAxisType.Logarithmic)
				return this.GetDataMinimum(type);

			double min = double.MaxValue;
			for (int row = 0; row < this.Count; row++)
			{
				for (int column = 0; column < this.GetColumnCount(); column++)
				{
					object value = this.GetObjectValue(row, column);
					if (value != null && (double)value > 0)
						min = Math.Min(min, (double)value);
				}
			}
			return min == double.MaxValue ? 1d : min;
		}

		/// <summary>The earliest or latest time of the non-empty time points, MinValue when none.</summary>
		private DateTime GetTimeLimit(bool min)
		{
			DateTime? result = null;
			foreach (ISeries series in this.list)
			{
				IProvideDataPoints points = series.GetPoints();
				for (int i = 0; points != null && i < points.Count; i++)
				{
					NumericTimeDataPoint point = points[i] as NumericTimeDataPoint;
					if (point != null && !point.Empty && (result == null || (min ? point.TimeValue < result : point.TimeValue > result)))
						result = point.TimeValue;
				}
			}
			return result ?? DateTime.MinValue;
		}

		/// <summary>The least or greatest X or Y value of the four-value points, 0 when there are none.</summary>
		public double GetMinimum(DataDimension dimension)
		{
			return this.GetDimensionLimit(dimension, true);
		}

		public double GetMaximum(DataDimension dimension)
		{
			return this.GetDimensionLimit(dimension, false);
		}

		private double GetDimensionLimit(DataDimension dimension, bool min)
		{
			double? result = null;
			foreach (ISeries series in this.list)
			{
				IProvideDataPoints points = series.GetPoints();
				for (int i = 0; points != null && i < points.Count; i++)
				{
					FourDimensionalNumericDataPoint point = points[i] as FourDimensionalNumericDataPoint;
					if (point == null || point.Empty)
						continue;
					double value = dimension == DataDimension.XValues ? point.ValueX : point.ValueY;
					if (result == null || (min ? value < result : value > result))
						result = value;
				}
			}
			return result ?? 0;
		}

		/// <summary>One group a column.</summary>
		public int GroupCount
		{
			get { return this.GetColumnCount(); }
		}

		public int ItemCountTotal
		{
			get
			{
				int total = 0;
				foreach (ISeries series in this.list)
				{
					IProvideDataPoints points = series.GetPoints();
					if (points != null)
						total += points.Count;
				}
				return total;
			}
		}

		#endregion

		#region IChartData

		/// <summary>The point at row and column, null past the series' end.</summary>
		private IDataPoint GetPoint(int row, int column)
		{
			IProvideDataPoints points = this[row].GetPoints();
			return points != null && column < points.Count ? points[column] : null;
		}

		/// <summary>The number a point holds, null for an empty point or one that holds none.</summary>
		private static object ValueOf(IDataPoint point)
		{
			if (point == null || point.Empty)
				return null;
			if (point is NumericDataPoint)
				return ((NumericDataPoint)point).Value;
			if (point is NumericTimeDataPoint)
				return ((NumericTimeDataPoint)point).NumericValue;
			return null;
		}

		public int GetRowCount()
		{
			return this.Count;
		}

		public int GetColumnCount()
		{
			int count = 0;
			foreach (ISeries series in this.list)
			{
				IProvideDataPoints points = series.GetPoints();
				if (points != null)
					count = Math.Max(count, points.Count);
			}
			return count;
		}

		public double GetValue(int row, int column)
		{
			object value = this.GetObjectValue(row, column);
			return value == null ? 0 : (double)value;
		}

		public object GetObjectValue(int row, int column)
		{
			return ValueOf(this.GetPoint(row, column));
		}

		public string GetStringValue(int row, int column)
		{
			return Convert.ToString(this.GetObjectValue(row, column));
		}

		public object GetRowLabel(int row)
		{
			return this[row].Label;
		}

		/// <summary>The label of the first point at the column.</summary>
		public object GetColumnLabel(int column)
		{
			for (int row = 0; row < this.Count; row++)
			{
				IDataPoint point = this.GetPoint(row, column);
				if (point != null)
					return point.Label;
			}
			return null;
		}

		public bool IsColumnNumeric(int column)
		{
			return true;
		}

		public bool IsColumnNumeric(int row, int column)
		{
			return this.GetObjectValue(row, column) != null;
		}

		public bool IsColumnDateTime(int column)
		{
			return false;
		}

		public bool IsColumnString(int column)
		{
			return false;
		}

		public double GetDataMin()
		{
			return ChartDataAdapter.GetDataLimit(this, true);
		}

		public double GetDataMax()
		{
			return ChartDataAdapter.GetDataLimit(this, false);
		}

		#endregion
	}
}
