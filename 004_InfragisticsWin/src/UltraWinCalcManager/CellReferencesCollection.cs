using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// The cell references of a column, row by row, leaving out the grid's new-row placeholder; the scope is not applied.
	/// </summary>
	internal class CellReferencesCollection : IUltraCalcReferenceCollection
	{
		private ColumnReference column;

		internal CellReferencesCollection(ColumnReference column, RefParser scope)
		{
			this.column = column;
		}

		public IEnumerator GetEnumerator()
		{
			foreach (DataGridViewRow row in this.column.Grid.Rows)
			{
				if (!row.IsNewRow)
					yield return this.column.GetCellReference(row.Index);
			}
		}
	}
}
