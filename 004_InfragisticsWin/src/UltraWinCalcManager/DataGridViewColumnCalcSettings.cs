using System.Windows.Forms;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// The formula of a DataGridView column, which the calc manager computes for every row; the column must be in its grid.
	/// </summary>
	public class DataGridViewColumnCalcSettings
	{
		private UltraCalcManager calcManager;
		private DataGridViewColumn column;
		private string formula;

		internal DataGridViewColumnCalcSettings(UltraCalcManager calcManager, DataGridViewColumn column)
		{
			this.calcManager = calcManager;
			this.column = column;
		}

		/// <summary>
		/// Set to compute the column's cells; set to null to stop, leaving the cells as they are.
		/// </summary>
		public string Formula
		{
			get { return this.formula; }
			set
			{
				this.formula = value;

				GridReference grid = this.calcManager.DataGridViewReferenceManager.GetGridReference(this.column.DataGridView);
				ColumnReference reference = grid.GetColumnReference(this.column, false);

				// A new column reference compiles the formula itself.
				if (reference != null)
					reference.SetAndCompileFormula(value);
				else
					grid.GetColumnReference(this.column);
			}
		}

		public bool HasFormula
		{
			get { return this.formula != null && this.formula.Trim().Length > 0; }
		}
	}
}
