using System;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Base of the adapters that show a data source as chart data.
	/// </summary>
	public abstract class ChartDataAdapter : IChartData
	{
		/// <summary>Whether rowLabelsColumn gives the row labels.</summary>
		protected bool useRowLabel;
		protected int rowLabelsColumn = -1;

		public abstract int GetRowCount();
		public abstract int GetColumnCount();
		public abstract double GetValue(int row, int column);
		public abstract object GetObjectValue(int row, int column);
		public abstract string GetStringValue(int row, int column);
		public abstract object GetRowLabel(int row);
		public abstract object GetColumnLabel(int column);
		public abstract bool IsColumnNumeric(int column);
		public abstract bool IsColumnNumeric(int row, int column);
		public abstract bool IsColumnDateTime(int column);
		public abstract bool IsColumnString(int column);

		public double GetDataMin()
		{
			return GetDataLimit(this, true);
		}

		public double GetDataMax()
		{
			return GetDataLimit(this, false);
		}

		/// <summary>
		/// The least or greatest value over the cells that hold a number, 0 when none does.
		/// </summary>
		internal static double GetDataLimit(IChartData data, bool min)
		{
			bool found = false;
			double result = 0;
			for (int column = 0; column < data.GetColumnCount(); column++)
			{
				for (int row = 0; row < data.GetRowCount(); row++)
				{
					object cell = data.GetObjectValue(row, column);
					if (cell == null || !Util.NumericTypes.ContainsKey(cell.GetType()))
						continue;

					double value = Convert.ToDouble(cell);
					if (!found || (min ? value < result : value > result))
						result = value;
					found = true;
				}
			}
			return result;
		}
	}
}
