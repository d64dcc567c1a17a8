using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A run of adjacent sibling rows whose cells of one column hold equal values, drawn as one cell.</summary>
	public class MergedCell
	{
		private readonly UltraGridColumn column;
		private readonly List<UltraGridRow> rows;
		private readonly string text;

		internal MergedCell(UltraGridColumn column, List<UltraGridRow> rows)
		{
			this.column = column;
			this.rows = rows;
			this.text = column.GetCellText(rows[0]);
		}

		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>The height of the rows spanned, with the spacing between them.</summary>
		public int Height
		{
			get { return this.GetOffset(this.rows.Count) - this.rows[this.rows.Count - 1].RowSpacingAfterResolvedBase; }
		}

		/// <summary>The top of the cell less the top of the row given: 0 for the first row, negative below it.</summary>
		internal int GetTopRelativeTo(UltraGridRow row)
		{
			int index = this.rows.IndexOf(row);
			return index < 0 ? 0 : -this.GetOffset(index);
		}

		/// <summary>The distance from the cell's top to the top of the index-th row.</summary>
		private int GetOffset(int index)
		{
			int offset = 0;

			for (int i = 0; i < index; i++)
			{
				offset += this.rows[i].Height + this.rows[i].RowSpacingAfterResolvedBase;

				if (i + 1 < this.rows.Count)
					offset += this.rows[i + 1].RowSpacingBeforeResolvedBase;
			}

			return offset;
		}

		/// <summary>True when the cell spans the same rows as the list given and still shows their text.</summary>
		internal bool Spans(List<UltraGridRow> rows)
		{
			if (rows.Count != this.rows.Count || this.text != this.column.GetCellText(rows[0]))
				return false;

			for (int i = 0; i < rows.Count; i++)
			{
				if (rows[i] != this.rows[i])
					return false;
			}

			return true;
		}
	}
}
