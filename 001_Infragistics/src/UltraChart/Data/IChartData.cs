namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// A table of chart values: rows and columns with labels, as the layers read it.
	/// </summary>
	public interface IChartData
	{
		int GetRowCount();
		int GetColumnCount();
		double GetValue(int row, int column);
		object GetObjectValue(int row, int column);
		string GetStringValue(int row, int column);
		object GetRowLabel(int row);
		object GetColumnLabel(int column);
		bool IsColumnNumeric(int column);
		bool IsColumnNumeric(int row, int column);
		bool IsColumnDateTime(int column);
		bool IsColumnString(int column);
		/// <summary>The smallest numeric value in the table, 0 when there is none.</summary>
		double GetDataMin();
		/// <summary>The largest numeric value in the table, 0 when there is none.</summary>
		double GetDataMax();
	}
}
