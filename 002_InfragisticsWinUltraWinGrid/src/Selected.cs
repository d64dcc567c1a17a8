using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What is selected in the grid: rows, column headers and cells.</summary>
	public class Selected
	{
		private readonly UltraGrid grid;
		private SelectedRowsCollection rows;
		private SelectedColsCollection columns;
		private SelectedCellsCollection cells;

		/// <summary>A selection; the grid's own (grid given) unselects rows through the select-change events.</summary>
		internal Selected(UltraGrid grid = null)
		{
			this.grid = grid;
		}

		internal bool HasRows
		{
			get { return null != this.rows && this.rows.Count > 0; }
		}

		internal bool HasCells
		{
			get { return null != this.cells && this.cells.Count > 0; }
		}

		internal bool HasColumns
		{
			get { return null != this.columns && this.columns.Count > 0; }
		}

		/// <summary>Empties the selected rows, columns and cells.</summary>
		internal void ClearAllSelected()
		{
			this.Rows.Clear();
			this.Columns.Clear();
			this.Cells.Clear();
		}

		public SelectedRowsCollection Rows
		{
			get
			{
				if (null == this.rows)
					this.rows = new SelectedRowsCollection(this.grid);

				return this.rows;
			}
		}

		public SelectedColsCollection Columns
		{
			get
			{
				if (null == this.columns)
					this.columns = new SelectedColsCollection();

				return this.columns;
			}
		}

		public SelectedCellsCollection Cells
		{
			get
			{
				if (null == this.cells)
					this.cells = new SelectedCellsCollection();

				return this.cells;
			}
		}
	}
}
