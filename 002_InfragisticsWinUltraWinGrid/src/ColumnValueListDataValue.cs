namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Names a column where filter text shows it (as a column operand or before a condition).</summary>
	internal static class ColumnValueListDataValue
	{
		internal static string ToString(UltraGridColumn column)
		{
			return column.Header.Caption;
		}
	}
}
