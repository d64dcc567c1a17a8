using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The cells of a row, one per column of its band, each made when first asked for.</summary>
	public class CellsCollection : IEnumerable
	{
		private readonly UltraGridRow row;
		private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				UltraGridCell cell;

				if (!this.cells.TryGetValue(column, out cell))
				{
					if (column.Band != this.row.Band)
						throw new ArgumentException(column.Key);

					cell = new UltraGridCell(this.row, column);
					this.cells[column] = cell;
				}

				return cell;
			}
		}

		public UltraGridCell this[string key]
		{
			get { return this[this.row.Band.Columns[key]]; }
		}

		public UltraGridCell this[int index]
		{
			get { return this[this.row.Band.Columns[index]]; }
		}

		/// <summary>True when the row's band has a column with the key.</summary>
		public bool Exists(string key)
		{
			return this.row.Band.Columns.Exists(key);
		}

		internal bool HasCell(UltraGridColumn column)
		{
			return this.cells.ContainsKey(column);
		}

		public IEnumerator GetEnumerator()
		{
			foreach (UltraGridColumn column in this.row.Band.Columns)
				yield return this[column];
		}
	}
}
