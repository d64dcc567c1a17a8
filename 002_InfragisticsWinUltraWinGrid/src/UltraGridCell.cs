using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The cell of a row in a column: reads and writes the row's list object.</summary>
	public class UltraGridCell : ActivateableGridItemBase
	{
		private readonly UltraGridRow row;
		private readonly UltraGridColumn column;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			this.row = row;
			this.column = column;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}

		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		public UltraGridBand Band
		{
			get { return this.row.Band; }
		}

		/// <summary>The data value; setting it writes the data source, after BeforeCellUpdate.</summary>
		public object Value
		{
			get { return this.row.GetCellValue(this.column); }
			set
			{
				UltraGridBase grid = this.row.Layout.Grid;

				if (null != grid)
				{
					BeforeCellUpdateEventArgs e = new BeforeCellUpdateEventArgs(this.row, this.column, value);
					grid.FireEvent(GridEventIds.BeforeCellUpdate, e);

					if (e.Cancel)
						return;
				}

				if (this.row.SetCellValue(this.column, value, true, true) && null != grid)
					grid.FireEvent(GridEventIds.AfterCellUpdate, EventArgs.Empty);
			}
		}

		/// <summary>The value as the column shows it.</summary>
		public string Text
		{
			get { return this.column.GetCellText(this.row); }
		}

		/// <summary>The cell's accessible object; cell accessibility is not written yet.</summary>
		public System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			get { return null; }
		}

		/// <summary>True when the cell's value may be changed: it allows edit and its column's property is not read-only.</summary>
		internal bool CanBeModified
		{
			get
			{
				PropertyDescriptor pd = this.column.PropertyDescriptor;
				return Activation.AllowEdit == this.Activation && null != pd && !pd.IsReadOnly && !this.row.Band.IsBoundListReadOnly;
			}
		}

		/// <summary>The cell's calc reference; grid formulas are not written yet.</summary>
		internal object CalcReference
		{
			get { return null; }
		}

		/// <summary>Repaints the cell.</summary>
		internal void InvalidateItem()
		{
			this.row.Layout.DirtyGridElement(false, true);
		}

		internal void InvalidateItemAllRegions()
		{
			this.InvalidateItem();
		}

		/// <summary>How far the user may change the cell: the column's and row's activation.</summary>
		public Activation Activation
		{
			get
			{
				Activation rowActivation = this.row.ActivationResolvedInternal;
				Activation columnActivation = this.column.CellActivation;
				return (Activation)Math.Max((int)rowActivation, (int)columnActivation);
			}
		}
	}
}
