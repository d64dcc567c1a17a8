using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The empty row at the top or bottom of a rows collection that adds a row when a value is typed into it.</summary>
	public class UltraGridTemplateAddRow : UltraGridSpecialRowBase
	{
		internal UltraGridTemplateAddRow(RowsCollection parentCollection) : base(parentCollection)
		{
		}

		public override bool IsTemplateAddRow
		{
			get { return true; }
		}

		/// <summary>A value typed into the row adds an item to the list holding it, and the active cell moves to the new row; an empty value adds none.</summary>
		internal override bool SetCellValue(UltraGridColumn column, object val, bool suppressErrorMessagePrompt, bool throwExceptionOnError)
		{
			if (string.IsNullOrEmpty(Convert.ToString(val)))
				return true;

			UltraGridRow row = this.ParentCollection.AddNew();

			if (null == row)
				return false;

			if (!row.SetCellValue(column, val, suppressErrorMessagePrompt, throwExceptionOnError))
			{
				row.CancelAddNew();
				return false;
			}

			this.Layout.Grid.ActiveCell = row.Cells[column];
			return true;
		}
	}
}
