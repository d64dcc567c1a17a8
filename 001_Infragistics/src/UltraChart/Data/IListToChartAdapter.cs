using System;
using System.Collections;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// IListToChartAdapter is a simple wrapper for non list item collections (e.g. ArrayList).
	/// It does not work with objects that do not contain the same object type at each index.
	/// IListToChartAdapter2 does support this objectAt each index.
	/// </summary>
	public class IListToChartAdapter : ChartDataAdapter
	{
		/// <summary>
		/// The list is held by reference, so later changes to it show up in the row count and the
		/// values.
		/// </summary>
		private IList connectedTo;

		/// <summary>
		/// Initializes a new instance of the IListToChartAdapter class.
		/// </summary>
		/// <param name="list">The ArrayList to connect to.</param>
		public IListToChartAdapter( IList list )
		{
			connectedTo = list;
		}

		/// <summary>
		/// Gets the total rows in the data set.
		/// </summary>
		/// <returns>Returns total number of rows in the data set.</returns>
		public override int GetRowCount()
		{
			// Gives the same count as the one-column view of the list. Each element is a single
			// row.
			return connectedTo.Count;
		}

		/// <summary>
		/// Gets the total columns in the data set.
		/// </summary>
		/// <returns>Gets the total number of columns in the data set.</returns>
		public override int GetColumnCount()
		{
			// Every element is one value, so there is exactly one column, and the column argument
			// is ignored in the methods below.
			return 1;
		}

		/// <summary>
		/// Gets the data value as a double from a given row and column.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		public override double GetValue(int row, int column)
		{
			if (row < GetRowCount())
				return Convert.ToDouble(connectedTo[row]);

			return 0;
		}

		/// <summary>
		/// Gets the data value as an object from a given row and column.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		public override object GetObjectValue(int row, int column)
		{
			if (row < GetRowCount())
				return connectedTo[row];
			else
				return null;
		}

		/// <summary>
		/// Gets the data value as a string from a given row and column.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		public override string GetStringValue(int row, int column)
		{
			// A row past the end gives null here, and ToString then throws.
			return ( this.GetObjectValue(row,column)).ToString();
		}

		/// <summary>
		/// Gets the row label for a given row.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public override object GetRowLabel(int row)
		{
			// Labels are built from the row index, not from the data. Row 3 is DemoRowLabel
			// followed by 3.
			return (DataConstString.DemoRowLabel + row);
		}

		/// <summary>
		/// Gets the column label for a given column.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		public override object GetColumnLabel(int column)
		{
			return DataConstString.DemoColLabel + column;
		}

		/// <summary>
		/// Determines if a given column contains numeric data.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		public override bool IsColumnNumeric(int column)
		{
			// Reads row 0, so an empty list or a null first element throws. Only double, float and
			// int count; long or decimal do not.
			return this.GetObjectValue(0, column).GetType() == typeof(double) ||
				   this.GetObjectValue(0, column).GetType() == typeof(float) || 
				   this.GetObjectValue(0, column).GetType() == typeof(int);
		}

		/// <summary>
		/// Determines if a given column contains DateTime data.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		public override bool IsColumnDateTime(int column)
		{
			return this.GetObjectValue(0, column).GetType() == typeof(DateTime);
		}

		/// <summary>
		/// Determines if a given column contains string data.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		public override bool IsColumnString(int column)
		{
			return this.GetObjectValue(0, column).GetType() == typeof(string);
		}

        /// <summary>
        /// Determines if a given column is numeric at a specific row
        /// </summary>
        /// <param name="row">Current row</param>
        /// <param name="column">Current column</param>
        /// <returns></returns>
        public override bool IsColumnNumeric(int row, int column)
        {
            // Like the one-argument overload, double, float and int count here.
            return this.GetObjectValue(row, column).GetType() == typeof(double) ||
                   this.GetObjectValue(row, column).GetType() == typeof(float) ||
                   this.GetObjectValue(row, column).GetType() == typeof(int);
        }
	}
}
