using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The row under a band's headers that filters the rows: a value typed into a cell becomes its column's filter, with the column's filter operator.</summary>
	public class UltraGridFilterRow : UltraGridSpecialRowBase
	{
		internal UltraGridFilterRow(RowsCollection parentCollection) : base(parentCollection)
		{
		}

		public override bool IsFilterRow
		{
			get { return true; }
		}

		/// <summary>The operand of the column's first filter condition.</summary>
		public override object GetCellValue(UltraGridColumn column)
		{
			FilterConditionsCollection conditions = this.Band.ColumnFilters[column].FilterConditions;
			return conditions.Count > 0 ? conditions[0].CompareValue : null;
		}

		/// <summary>Filters the rows by the value with the column's filter operator; an empty value clears the column's filter.</summary>
		internal override bool SetCellValue(UltraGridColumn column, object val, bool suppressErrorMessagePrompt, bool throwExceptionOnError)
		{
			FilterComparisionOperator comparisionOperator = (FilterComparisionOperator)Enum.Parse(typeof(FilterComparisionOperator), column.FilterOperatorDefaultValueResolved.ToString());
			this.Band.ColumnFilters[column].SetCondition(comparisionOperator, val);
			return true;
		}
	}
}
