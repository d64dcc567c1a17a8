using System;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// The reference of one cell of a DataGridView, named //grid(row)/column; its value is the cell's value.
	/// </summary>
	internal class CellReference : DataGridViewRefBase, IDisposable
	{
		private ColumnReference columnReference;

		/// <summary>
		/// The column is kept, since a cell of a removed row may no longer know it.
		/// </summary>
		internal CellReference(UltraCalcManager calcManager, DataGridViewCell cell)
			: base(cell)
		{
			this.columnReference = calcManager.DataGridViewReferenceManager.GetGridReference(cell.DataGridView).GetColumnReference(cell.OwningColumn);
		}

		internal DataGridViewCell Cell
		{
			get { return this.Context as DataGridViewCell; }
		}

		internal DataGridViewColumn Column
		{
			get { return this.columnReference.Column; }
		}

		public override RefBase BaseParent
		{
			get { return this.columnReference; }
		}

		public override string ElementName
		{
			get { return this.Column.Name; }
		}

		public override string AbsoluteName
		{
			get { return this.columnReference.GridReference.AbsoluteName + "(" + this.Cell.RowIndex + ")/" + RefParser.EscapeString(this.Column.Name, false); }
		}

		/// <summary>
		/// The cell's value; a written error shows as its text, such as #REF!.
		/// </summary>
		public override UltraCalcValue Value
		{
			get { return new UltraCalcValue(this.Cell.Value); }
			set
			{
				GridReference gridReference = this.columnReference.GridReference;
				gridReference.inCellValueSet = true;

				try
				{
					this.Cell.Value = value.IsError ? value.ToString() : value.GetResolvedValue();
				}
				finally
				{
					gridReference.inCellValueSet = false;
				}
			}
		}

		public override IUltraCalcReference CreateReference(string referenceString)
		{
			return this.columnReference.CreateReference(referenceString);
		}

		protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			return this.columnReference.CreateReference(buildRP.ToString());
		}

		/// <summary>
		/// A formula of this cell's row reads a column of the same grid as the column's cell in this row.
		/// </summary>
		public override IUltraCalcReference ResolveReference(IUltraCalcReference inReference, ResolveReferenceType referenceType)
		{
			ColumnReference column = DataGridViewReferenceManager.GetUnderlyingReference(inReference) as ColumnReference;

			if (column != null && column.Grid == this.Cell.DataGridView)
				return column.GetCellReference(this.Cell.RowIndex) ?? inReference;

			return base.ResolveReference(inReference, referenceType);
		}

		/// <summary>
		/// Drops the reference from its column and the manager, as when its row is removed.
		/// </summary>
		public void Dispose()
		{
			this.columnReference.RemoveCellReference(this);
		}
	}
}
