using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Touch;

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
					this.selected = new Selected(this);

				return this.selected;
			}
		}

		internal bool HasSelectedBeenAllocated
		{
			get { return null != this.selected; }
		}

		/// <summary>The selection, or null while nothing has asked for it.</summary>
		internal Selected SelectedIfAllocated
		{
			get { return this.selected; }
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

			this.Selected.Rows.InternalClear();

			foreach (UltraGridRow selectedRow in newSelection.Rows)
				this.Selected.Rows.Add(selectedRow);

			this.DisplayLayout.DirtyGridElement();
			this.FireEvent(GridEventIds.AfterSelectChange, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
			return true;
		}

		/// <summary>Selects the rows from the pivot row (else the active row) to this one, in the same collection.</summary>
		internal void InternalSelectRange(UltraGridRow row, bool clearExisting, bool select)
		{
			UltraGridRow pivot = null != this.pivotRow && this.pivotRow.Index >= 0 ? this.pivotRow : this.ActiveRow;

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

		private UltraGridRow pivotRow;

		/// <summary>Selects the row as a click with the keys held does, by its band's row selection strategy: with none nothing; with extended selection Ctrl toggles the row and Shift selects the range from the pivot row; else the row alone. A click without Shift makes the row the pivot.</summary>
		internal void SelectRowByClick(UltraGridRow row)
		{
			ISelectionStrategy strategy = ((ISelectionManager)this).GetSelectionStrategy(row);
			Keys keys = null == strategy || strategy.IsSingleSelect ? Keys.None : Control.ModifierKeys;
			bool toggle = Keys.Control == (keys & Keys.Control);

			if (null == strategy)
				return;

			if (Keys.Shift == (keys & Keys.Shift))
			{
				this.InternalSelectRange(row, !toggle, true);
				return;
			}

			this.InternalSelectItem(row, !toggle, !toggle || !row.Selected);
			((ISelectionManager)this).SetPivotItem(row, false);
		}

		/// <summary>Deletes the selected rows' items from their lists after BeforeRowsDeleted; its cancel, or No to the prompt its DisplayPromptMsg asks for, keeps them.</summary>
		public void DeleteSelectedRows()
		{
			if (!this.HasSelectedBeenAllocated || 0 == this.Selected.Rows.Count)
				return;

			UltraGridRow[] rows = (UltraGridRow[])this.Selected.Rows.list.ToArray(typeof(UltraGridRow));
			BeforeRowsDeletedEventArgs e = new BeforeRowsDeletedEventArgs(rows, true);
			this.FireEvent(GridEventIds.BeforeRowsDeleted, e);

			if (e.Cancel || (e.DisplayPromptMsg && DialogResult.Yes != this.ShowMessage(SR.GetString("DeleteRowsPrompt", rows.Length), MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
				return;

			foreach (UltraGridRow row in rows)
				row.ParentCollection.DeleteRow(row);
		}

		#region Column chooser

		private DragEffect dragEffect;

		/// <summary>The header drag in progress on this grid.</summary>
		internal DragEffect DragEffect
		{
			get
			{
				if (null == this.dragEffect)
					this.dragEffect = new DragEffect();

				return this.dragEffect;
			}
		}

		/// <summary>A column chooser started dragging headers into this grid: they, not the grid's selected columns, are dropped.</summary>
		internal void ColumnChooser_OnDragStart()
		{
			this.ClearSelectedColumns();
		}

		internal void ClearSelectedColumns()
		{
			if (this.HasSelectedBeenAllocated)
				this.Selected.Columns.Clear();
		}

		#endregion // Column chooser

		#region ISelectionManager

		bool ISelectionManager.OnDragStart(ISelectableItem item, Point location)
		{
			return false;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			UltraGridRow row = item as UltraGridRow;
			return null == row ? null : ((ISelectionStrategyProvider)row.Band).SelectionStrategyRow;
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
			this.pivotRow = item as UltraGridRow;
		}

		#endregion // ISelectionManager

		#region Navigation

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Tab:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
			}

			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (!e.Handled && Keys.Delete == e.KeyCode)
				this.DeleteSelectedRows();
			else if (!e.Handled)
				e.Handled = this.PerformNavigationKey(e.KeyCode, e.Shift);
		}

		/// <summary>Up, Down, Page Up, Page Down and Tab reach the grid from a cell's editor too: the edit ends as Enter ends it (a refused value stays in edit), then the active cell moves.</summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			Keys key = keyData & ~Keys.Shift;
			UltraGridCell cell = this.CellInEditMode;

			if (null != cell && cell.IsInEditMode && (Keys.Up == key || Keys.Down == key || Keys.PageUp == key || Keys.PageDown == key || Keys.Tab == key))
				return !cell.ExitEditMode(false) || this.PerformNavigationKey(key, key != keyData);

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>Moves the active cell as an arrow key, Tab or Page Up/Down says, and scrolls it into view.</summary>
		private bool PerformNavigationKey(Keys key, bool shift)
		{
			RowScrollRegion rsr = this.DisplayLayout.ActiveRowScrollRegion;
			List<UltraGridRow> rows = rsr.GetScrollableRows();
			int index = null == this.ActiveRow ? -1 : rows.IndexOf(this.ActiveRow);
			UltraGridColumn column = null == this.ActiveCell ? null : this.ActiveCell.Column;

			if (0 == rows.Count)
				return false;

			switch (key)
			{
				case Keys.Up:
					index--;
					break;
				case Keys.Down:
					index++;
					break;
				case Keys.PageUp:
					index -= rsr.ScrollBarInfo.LargeChange;
					break;
				case Keys.PageDown:
					index += rsr.ScrollBarInfo.LargeChange;
					break;
				case Keys.Left:
				case Keys.Right:
				case Keys.Tab:
					if (index < 0)
						break;

					HeadersCollection headers = rows[index].Band.OrderedColumnHeaders;
					int step = Keys.Left == key || (Keys.Tab == key && shift) ? -1 : 1;
					int col = null == column ? (step > 0 ? -1 : headers.Count) : IndexOfHeader(headers, column);

					if (col + step >= 0 && col + step < headers.Count)
						column = headers[col + step].Column;
					else if (Keys.Tab == key && index + step >= 0 && index + step < rows.Count)
					{
						index += step;
						headers = rows[index].Band.OrderedColumnHeaders;
						column = 0 == headers.Count ? null : headers[step > 0 ? 0 : headers.Count - 1].Column;
					}

					break;
				default:
					return false;
			}

			UltraGridRow row = rows[Math.Max(0, Math.Min(rows.Count - 1, index))];

			if (null == column || column.Band != row.Band)
				column = row.Band.GetFirstVisibleCol(this.DisplayLayout.ActiveColScrollRegion, false);

			// A group-by row has no cells: it becomes the active row.
			if (null == column || row.IsGroupByRow)
				this.ActiveRow = row;
			else
				this.ActiveCell = row.Cells[column];

			rsr.ScrollRowIntoView(row);

			if (null != column)
				this.DisplayLayout.ActiveColScrollRegion.ScrollHeaderIntoView(column.Header, false);

			this.DisplayLayout.DirtyGridElement(true);
			return true;
		}

		private static int IndexOfHeader(HeadersCollection headers, UltraGridColumn column)
		{
			for (int i = 0; i < headers.Count; i++)
			{
				if (headers[i].Column == column)
					return i;
			}

			return -1;
		}

		/// <summary>The wheel scrolls the rows by the system's lines per notch.</summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			RowScrollRegion rsr = this.DisplayLayout.ActiveRowScrollRegion;
			rsr.RegenerateVisibleRows();
			rsr.ScrollPosition -= e.Delta * SystemInformation.MouseWheelScrollLines / 120;
		}

		#endregion // Navigation

		#region Touch

		/// <summary>A touch gesture, handed to GestureConsumer: a pan over the rows scrolls them a row for each row's height, a press-and-hold where allowed starts a drag selection with the row under it.</summary>
		protected virtual void OnGesture(GestureEventArgs e)
		{
			if (!GestureConsumer.SupportsGestures(this) || GestureConsumer.PerformDefaultAction(e))
				return;

			GestureInfo info = GestureConsumer.GetGestureInfo(this.DisplayLayout, e.Location);
			IEnumerable<ISelectableItem> initialSelection;
			Type selectableItemType;

			switch (e.GestureEventId)
			{
				case GestureEventIds.GestureStarting:
					GestureConsumer.StartGesture(this, null, this.ActiveCell, null);
					break;
				case GestureEventIds.Pan:
					this.PanRows(info, e);
					break;
				case GestureEventIds.PressAndHold:
					UltraGridRow row = null == info.ContainerElement ? null : this.ControlUIElement.ElementFromPoint(e.Location).GetContext(typeof(UltraGridRow)) as UltraGridRow;

					if (null != row && 0 != (info.AllowedGestures & GestureModes.Pressandhold) && GestureConsumer.SupportsPressAndHold(this, this.ActiveCell, e.Location)
						&& GestureConsumer.StartDragSelection(this.Selected, info.ContainerElement, Control.ModifierKeys, out initialSelection, out selectableItemType))
						this.InternalSelectItem(row, false, true);
					break;
			}
		}

		#endregion // Touch

		/// <summary>True when the grid or one of its child controls, such as an editor, has the focus.</summary>
		internal bool HasFocus
		{
			get { return this.ContainsFocus; }
		}

		/// <summary>The item the selection manager picks under the point: from the element there up, the first that OverrideSelectableItem gives in place of the element's own, or the element's SelectableItem.</summary>
		private ISelectableItem SelectableItemFromPoint(Point point)
		{
			for (UIElement element = this.ControlUIElement.ElementFromPoint(point); null != element; element = element.Parent)
			{
				ISelectableItem item = this.OverrideSelectableItem(element) ?? element.SelectableItem;

				if (null != item)
					return item;
			}

			return null;
		}

		/// <summary>A left press on a row's selectable element selects the row as a click does, unless it is selected already and no key is held.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			UltraGridRow row = MouseButtons.Left == e.Button ? this.SelectableItemFromPoint(e.Location) as UltraGridRow : null;

			if (null != row && (Keys.None != Control.ModifierKeys || !row.Selected))
				this.SelectRowByClick(row);

			base.OnMouseDown(e);
		}

		/// <summary>A move with the left button held over an element of a selectable item starts the selection manager's drag of it.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			ISelectableItem item = MouseButtons.Left != e.Button || null != this.ControlUIElement.CaptureElement ? null : this.SelectableItemFromPoint(e.Location);

			if (null != item)
				((ISelectionManager)this).OnDragStart(item, e.Location);
		}
	}
}
