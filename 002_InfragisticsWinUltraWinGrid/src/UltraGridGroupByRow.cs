using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row that heads the rows sharing a value of a group-by column; its one child band island holds them.</summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		private readonly UltraGridColumn column;
		private readonly object value;

		internal UltraGridGroupByRow(UltraGridBand band, RowsCollection parentCollection, UltraGridColumn column, object value)
			: base(band, parentCollection)
		{
			this.column = column;
			this.value = value;
		}

		/// <summary>The column the rows are grouped by.</summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>The value the rows of the group share.</summary>
		public object Value
		{
			get { return this.value; }
		}

		/// <summary>The rows in the group: data rows, or the group-by rows of the next group-by column.</summary>
		public RowsCollection Rows
		{
			get { return this.ChildBands[0].Rows; }
		}

		public override bool IsGroupByRow
		{
			get { return true; }
		}

		public override bool IsDataRow
		{
			get { return false; }
		}

		/// <summary>The column's caption, the value as its cells show it and how many rows the group holds, unless set.</summary>
		public override string Description
		{
			get
			{
				return base.Description ?? SR.GetString("GroupByRowDescription", this.column.Header.Caption, this.column.GetCellText(this.Rows.DataRows[0]), this.Rows.DataRows.Count);
			}
		}

		/// <summary>Hidden as set, under a hidden row, or when every row of the group is hidden or filtered out.</summary>
		public override bool HiddenResolved
		{
			get { return this.Hidden || this.Band.Hidden || (null != this.ParentRow && this.ParentRow.HiddenResolved) || this.Rows.DataRows.TrueForAll(row => row.Hidden || row.IsFilteredOut); }
		}

		internal override UIElement CreateRowUIElement(UIElement parent)
		{
			return new GroupByRowUIElement(parent);
		}
	}
}
