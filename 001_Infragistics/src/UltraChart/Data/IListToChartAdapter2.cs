using System;
using System.ComponentModel;
using System.Collections;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// IListToChartAdapter2 is a wrapper for any list of collection of ListItem objects.  It supports
	/// all chart binding needs.
	/// </summary>
	public class IListToChartAdapter2 : ChartDataAdapter
	{
		/// <summary>
		/// One NTV array per non-null list item, in list order. Null items are dropped, so row
		/// numbers do not match list indexes.
		/// </summary>
		NTV[][] internalNTV;
		int totalRows = 0;		// the number of rows in the outer arraylist.
		/// <summary>
		/// The length of the shortest non-empty row. If every row is empty, or the list has no
		/// items, the column count stays at 0.
		/// </summary>
		int totalColumns = 0; // the number of columns in the inner list.

		/// <summary>
		/// Initializes a new instance of the IListToChartAdapter2 class
		/// </summary>
		/// <param name="enumerable">The IList to connect to.</param>
		public IListToChartAdapter2( IList enumerable )
		{
			// count the total rows
			object listItem = null;
			
			// The first pass counts the non-null items so the array can be sized before it is
			// filled.
			for (int i=0;i<enumerable.Count;i++)
			{
				listItem = enumerable[i];
				if (listItem != null)
					totalRows++;
			}

			// build a list of ListItem
			if (totalRows > 0)
			{
				// When totalRows is 0 this array is never created. Only the row-count guards and
				// the null checks in the type tests keep later calls from failing on it.
				internalNTV = new NTV[totalRows][];

				// try and get the item properties into a reusable list for better performance
				ITypedList typedList = enumerable as ITypedList;
				PropertyDescriptorCollection props;
				if (typedList != null)
				{
					// An ITypedList supplies one property set that is reused for every item.
					// Without one, NTV.GetNTV reads the properties of each item separately, so
					// rows may differ in shape.
					props = typedList.GetItemProperties(null);
				}
				else
					props = null;
				
				// fill in the internal representation
				listItem = null;
				int index = 0;

				for (int i=0;i<enumerable.Count;i++)
				{
					listItem = enumerable[i];
					if (listItem != null)
					{
						internalNTV[index] = NTV.GetNTV(listItem, props);
						
						// if we have a new minimum chart row length, set it
						if (internalNTV[index].Length > 0 && (totalColumns == 0 || internalNTV[index].Length < totalColumns))
							totalColumns = internalNTV[index].Length;

						index++;
					}
				}
				
			}

		}

		/// <summary>
		/// Gets the total rows in the data set.
		/// </summary>
		/// <returns>Returns total number of rows in the data set.</returns>
		public override int GetRowCount()
		{
			return totalRows;
		}

		/// <summary>
		/// Gets the total columns in the data set.
		/// </summary>
		/// <returns>Gets the total number of columns in the data set.</returns>
		public override int GetColumnCount()
		{
			return totalColumns;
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
				return Convert.ToDouble(internalNTV[row][column].Value);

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
				return internalNTV[row][column].Value;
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
			// Has no row check and throws on a null value.
			return internalNTV[row][column].Value.ToString();
		}

		/// <summary>
		/// Gets the row label for a given row.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public override object GetRowLabel(int row)
		{
			if (row < GetRowCount())
			{
				// find the first string entry
				foreach(NTV ntv in internalNTV[row])
				{
					if (ntv.Type.Equals(typeof(string)))
					{
						if (ntv.Value == null)
							return "null";
                        return ntv.Value.ToString();
					}
				}

				// attempt to use the row label index if we couldn't find a string
				if (useRowLabel && this.rowLabelsColumn >= 0 
					&& this.internalNTV.Length > 0
					&& this.rowLabelsColumn < this.internalNTV[0].Length
					&& this.internalNTV[row][this.rowLabelsColumn] != null
					&& this.internalNTV[row][this.rowLabelsColumn].Value != null)
					return this.internalNTV[row][this.rowLabelsColumn].Value.ToString();
			}

			return ("ROW" + row);
		}

		/// <summary>
		/// Gets the column label for a given column.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		public override object GetColumnLabel(int column)
		{
			// Column names come from row 0 only, so there is no label when there are no rows.
			if (internalNTV == null)
				return null;
			return internalNTV[0][column].Name;
		}

		/// <summary>
		/// Determines if a given column contains numeric data.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		public override bool IsColumnNumeric(int column)
		{
			bool result = false;
            // The column is numeric if any row has a numeric runtime value or a numeric declared
            // type. The loop stops at the first match.
            for (int row = 0; row < totalRows; row++)
            {
                object value = this.GetObjectValue(row, column);
                if (value != null && Util.NumericTypes.ContainsKey(value.GetType()))
                {
                    result = true;
                }
                else
                {
                    // Falls back to the declared type, so a column whose values are all null is
                    // still numeric when its property type is numeric.
                    result = internalNTV != null 
                          && internalNTV.Length > 0
                          && internalNTV[row] != null 
                          && internalNTV[row].Length > column 
                          && internalNTV[row][column] != null
                          && Util.NumericTypes.ContainsKey(internalNTV[row][column].Type);
                }

                if (result)
                    break;
            }

            return result;
		}

		/// <summary>
		/// Determines if a given column contains DateTime data.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		public override bool IsColumnDateTime(int column)
		{
			// Looks at row 0 only, either its value or its declared type.
			return ( this.GetObjectValue(0, column) is DateTime) 
                   || (internalNTV != null
                   && internalNTV.Length > 0
				   && internalNTV[0] != null
                   && internalNTV[0].Length > column
				   && internalNTV[0][column] != null
				   && internalNTV[0][column].Type == typeof(DateTime));
		}

		/// <summary>
		/// Determines if a given column contains string data.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		public override bool IsColumnString(int column)
		{
			return this.GetObjectValue(0, column) is string
                   || (internalNTV != null
				   && internalNTV.Length > 0
				   && internalNTV[0] != null
                   && internalNTV[0].Length > column
				   && internalNTV[0][column] != null
				   && internalNTV[0][column].Type == typeof(string));
		}

        /// <summary>
        /// Determines if a given column is numeric at a specific row
        /// </summary>
        /// <param name="row">Current row</param>
        /// <param name="column">Current column</param>
        /// <returns></returns>
        public override bool IsColumnNumeric(int row, int column)
        {
            object value = this.GetObjectValue(row, column);
            return value != null && Util.NumericTypes.ContainsKey(value.GetType());
        }
	}
}
