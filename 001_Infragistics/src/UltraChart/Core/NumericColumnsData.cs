/*
 * Shows only the numeric columns of chart data, so that a layer and its axes never read a label or
 * text column as values. Of returns the data itself when every column is numeric. Otherwise it
 * returns a wrapper whose columns array maps each view column to a source column, and rows and row
 * labels pass through unchanged.
 */
using System.Collections;
using Infragistics.UltraChart.Data;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// The numeric columns of chart data, as a single chart's layer and axes read it.
	/// </summary>
	internal class NumericColumnsData : IChartData
	{
		private readonly IChartData data;
		/// <summary>
		/// Holds source column indexes in source order, and view column i reads source column
		/// columns[i]. For source columns string, int, double this holds {1, 2}, so GetValue(r, 0)
		/// reads source column 1.
		/// </summary>
		private readonly int[] columns;

		private NumericColumnsData(IChartData data, int[] columns)
		{
			this.data = data;
			this.columns = columns;
		}

		/// <summary>The data itself when all its columns are numeric; with none numeric, no columns.</summary>
		internal static IChartData Of(IChartData data)
		{
			ArrayList numeric = new ArrayList();
			for (int column = 0; column < data.GetColumnCount(); column++)
			{
				if (data.IsColumnNumeric(column))
					numeric.Add(column);
			}
			if (numeric.Count == data.GetColumnCount())
				return data;
			return new NumericColumnsData(data, (int[])numeric.ToArray(typeof(int)));
		}

		public int GetRowCount()
		{
			return this.data.GetRowCount();
		}

		public int GetColumnCount()
		{
			return this.columns.Length;
		}

		public double GetValue(int row, int column)
		{
			return this.data.GetValue(row, this.columns[column]);
		}

		public object GetObjectValue(int row, int column)
		{
			return this.data.GetObjectValue(row, this.columns[column]);
		}

		public string GetStringValue(int row, int column)
		{
			return this.data.GetStringValue(row, this.columns[column]);
		}

		public object GetRowLabel(int row)
		{
			return this.data.GetRowLabel(row);
		}

		public object GetColumnLabel(int column)
		{
			return this.data.GetColumnLabel(this.columns[column]);
		}

		/// <summary>
		/// Every kept column passed IsColumnNumeric in Of, so the answer is fixed.
		/// </summary>
		public bool IsColumnNumeric(int column)
		{
			return true;
		}

		public bool IsColumnNumeric(int row, int column)
		{
			return this.data.IsColumnNumeric(row, this.columns[column]);
		}

		public bool IsColumnDateTime(int column)
		{
			return this.data.IsColumnDateTime(this.columns[column]);
		}

		public bool IsColumnString(int column)
		{
			return false;
		}

		public double GetDataMin()
		{
			// Runs over this view, so only the kept columns count toward the limits.
			return ChartDataAdapter.GetDataLimit(this, true);
		}

		public double GetDataMax()
		{
			return ChartDataAdapter.GetDataLimit(this, false);
		}
	}
}
