using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid control: shows the rows of its data source in bands, columns and cells.</summary>
	public class UltraGrid : UltraGridBase, ISelectionManager
	{
		private Selected selected;

		/// <summary>The selected rows, column headers and cells.</summary>
		public Selected Selected
		{
			get
			{
				if (null == this.selected)
					this.selected = new Selected();

				return this.selected;
			}
		}

		internal bool HasSelectedBeenAllocated
		{
			get { return null != this.selected; }
		}

		internal UltraGridCell ActiveCellInternal
		{
			get { return this.ActiveCell; }
		}

		internal bool HasAsyncExportStatusDisplay
		{
			get { return false; }
		}

		internal AsyncExportStatusDisplay AsyncExportStatusDisplay
		{
			get { return null; }
		}

		/// <summary>The selection as it would be once the row is selected (or, with select false, unselected).</summary>
		internal Selected CalcNewSelection(UltraGridRow row, bool clearExisting, bool select)
		{
			Selected newSelection = new Selected();

			if (!clearExisting && this.HasSelectedBeenAllocated)
			{
				foreach (UltraGridRow selectedRow in this.Selected.Rows)
					newSelection.Rows.Add(selectedRow);
			}

			if (select)
				newSelection.Rows.Add(row);
			else
				newSelection.Rows.Remove(row);

			return newSelection;
		}

		/// <summary>Selects or unselects a row, after BeforeSelectChange (which may cancel) and before AfterSelectChange.</summary>
		internal bool InternalSelectItem(Shared.ISelectableItem item, bool clearExisting, bool select)
		{
			UltraGridRow row = item as UltraGridRow;

			if (null == row)
				return false;

			Selected newSelection = this.CalcNewSelection(row, clearExisting, select);
			BeforeSelectChangeEventArgs e = new BeforeSelectChangeEventArgs(typeof(UltraGridRow), newSelection);
			this.FireEvent(GridEventIds.BeforeSelectChange, e);

			if (e.Cancel)
				return false;

			this.Selected.Rows.Clear();

			foreach (UltraGridRow selectedRow in newSelection.Rows)
				this.Selected.Rows.Add(selectedRow);

			this.FireEvent(GridEventIds.AfterSelectChange, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
			return true;
		}

		/// <summary>Selects the rows from the active row to this one, in the same collection.</summary>
		internal void InternalSelectRange(UltraGridRow row, bool clearExisting, bool select)
		{
			UltraGridRow pivot = this.ActiveRow;

			if (null == pivot || pivot.ParentCollection != row.ParentCollection)
			{
				this.InternalSelectItem(row, clearExisting, select);
				return;
			}

			int from = Math.Min(pivot.Index, row.Index);
			int to = Math.Max(pivot.Index, row.Index);

			for (int i = from; i <= to; i++)
				this.InternalSelectItem(row.ParentCollection[i], clearExisting && i == from, select);
		}

		#region ISelectionManager

		bool ISelectionManager.OnDragStart(ISelectableItem item, Point location)
		{
			return false;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			return null;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
		{
			return true;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			return false;
		}

		void ISelectionManager.SetPivotItem(ISelectableItem item, bool isRangeSelect)
		{
		}

		#endregion // ISelectionManager
	}
}
