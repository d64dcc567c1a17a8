/*
 * Keeps the selected rows in the order they were added. With no grid, Remove and Clear edit the
 * list directly. With a grid, they hand the row to the grid's InternalSelectItem, while
 * InternalClear, Add and AddRange edit the list without it.
 */
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The selected rows.</summary>
	public class SelectedRowsCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();
		private readonly UltraGrid grid;

		internal SelectedRowsCollection(UltraGrid grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public UltraGridRow this[int index]
		{
			get { return (UltraGridRow)this.list[index]; }
		}

		public bool Contains(UltraGridRow item)
		{
			return this.list.Contains(item);
		}

		internal void Add(UltraGridRow item)
		{
			// Duplicates are skipped, so AddRange holding an already selected row leaves that row
			// in once.
			if (!this.list.Contains(item))
				this.list.Add(item);
		}

		/// <summary>Unselects the row; in the grid's selection through BeforeSelectChange (which may cancel) and AfterSelectChange.</summary>
		public void Remove(UltraGridRow item)
		{
			// Under a grid, a row that is not selected is ignored, so the grid is never asked
			// about it.
			if (null == this.grid)
				this.list.Remove(item);
			else if (this.Contains(item))
				this.grid.InternalSelectItem(item, false, false);
		}

		/// <summary>Unselects every row, through the select-change events as Remove does.</summary>
		public void Clear()
		{
			// With a grid, an empty selection makes no call; otherwise only the first row is
			// handed over, with true as the second argument.
			if (null == this.grid)
				this.list.Clear();
			else if (this.Count > 0)
				this.grid.InternalSelectItem(this[0], true, false);
		}

		internal void InternalClear()
		{
			// Empties the list without any grid call, so no select-change event fires.
			this.list.Clear();
		}

		internal void AddRange(UltraGridRow[] rows)
		{
			foreach (UltraGridRow row in rows)
				this.Add(row);
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
