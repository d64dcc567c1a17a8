/*
 * Reads a DataTable cell by cell for the chart. DBNull becomes null, and a cell that is not
 * numeric gives 0 where a number is asked for. The constructor takes the first string column, if
 * there is one, as the row labels. That column still counts among the columns, and
 * NumericColumnsData drops it along with every other non-numeric column.
 */
using System;
using System.Data;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Shows a DataTable as chart data, the row labels taken from the first string column.
	/// </summary>
	public class DataTableToChartAdapter : ChartDataAdapter
	{
		private DataTable table;

		public DataTableToChartAdapter(DataTable table)
		{
			this.table = table;
			foreach (DataColumn column in table.Columns)
			{
				// Only the first string column is used, and any later string columns stay ordinary
				// columns.
				if (column.DataType == typeof(string))
				{
					this.rowLabelsColumn = column.Ordinal;
					this.useRowLabel = true;
					break;
				}
			}
		}

		public override int GetRowCount()
		{
			return this.table.Rows.Count;
		}

		public override int GetColumnCount()
		{
			return this.table.Columns.Count;
		}

		/// <summary>
		/// The cell as a number; 0 for an empty or non-numeric cell.
		/// </summary>
		public override double GetValue(int row, int column)
		{
			// Checks the cell's own value rather than the column's type, so a DBNull cell or a
			// cell of a non-numeric type gives 0.
			return this.IsColumnNumeric(row, column) ? Convert.ToDouble(this.table.Rows[row][column]) : 0;
		}

		/// <summary>
		/// The cell's value; null for DBNull.
		/// </summary>
		public override object GetObjectValue(int row, int column)
		{
			object value = this.table.Rows[row][column];
			return value is DBNull ? null : value;
		}

		public override string GetStringValue(int row, int column)
		{
			// A null from GetObjectValue becomes an empty string here.
			return Convert.ToString(this.GetObjectValue(row, column));
		}

		public override object GetRowLabel(int row)
		{
			if (this.useRowLabel)
				return this.GetStringValue(row, this.rowLabelsColumn);

			// With no string column, rows are labelled by index, so row 3 is "Row3".
			return DataConstString.DemoRowLabel + row;
		}

		public override object GetColumnLabel(int column)
		{
			return this.table.Columns[column].ColumnName;
		}

		public override bool IsColumnNumeric(int column)
		{
			// Decided by the column's declared DataType, whereas the per-cell overload below
			// checks the value itself.
			return Util.NumericTypes.ContainsKey(this.table.Columns[column].DataType);
		}

		public override bool IsColumnNumeric(int row, int column)
		{
			object value = this.GetObjectValue(row, column);
			return value != null && Util.NumericTypes.ContainsKey(value.GetType());
		}

		public override bool IsColumnDateTime(int column)
		{
			return this.table.Columns[column].DataType == typeof(DateTime);
		}

		public override bool IsColumnString(int column)
		{
			return this.table.Columns[column].DataType == typeof(string);
		}
	}
}
