/*
 * Drives a shown UltraGrid through property setters, UI element adjustments, reflected mouse and
 * gesture handlers and edit-mode calls. Many tests check that a Before event can veto its change
 * and that the matching After event fires only once the change goes through. Handlers close over a
 * local cancel flag, so a test flips it between two identical actions and sees first the vetoed
 * outcome, then the accepted one. Most tests start from GridInputTests.ShownGrid; the assertions
 * treat its table as having Customer and Qty columns, with Cedar in row 0 at Qty 3. Click and
 * Touch are the shared helpers that feed input to the grid by calling its protected handlers.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridEventTests
	{
		[Fact]
		public void MovingAColumnRaisesBeforeAndAfterColPosChanged()
		{
			DataTable table;
			// The bound table comes back through the out parameter, so tests can read stored
			// values and add or delete data rows directly.
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			Infragistics.Win.UltraWinGrid.ColumnHeader qty = band.Columns["Qty"].Header;
			// Starts true so the first change is vetoed; every handler reads this captured local,
			// so flipping it later changes what the handler does.
			bool cancel = true;
			int after = 0;
			// The same handler also runs for the header-edge resize below, and there it checks
			// that Qty's header is the one being changed.
			grid.BeforeColPosChanged += (s, e) => { Assert.Same(qty, e.ColumnHeaders[0]); e.Cancel = cancel; };
			grid.AfterColPosChanged += (s, e) => after++;

			// Qty sits at visible position 1, so a vetoed move to 0 must leave it at 1 with no
			// After event counted.
			qty.VisiblePosition = 0;
			Assert.Equal(1, qty.VisiblePosition);
			Assert.Equal(0, after);

			cancel = false;
			qty.VisiblePosition = 0;
			// Once the move is accepted, the band's Columns indexer also returns Qty at index 0,
			// not only its header position.
			Assert.Same(band.Columns["Qty"], band.Columns[0]);
			Assert.Equal(1, after);

			// Dragging the header's edge sizes the column through the same events; a cancel keeps the width.
			HeaderUIElement element = (HeaderUIElement)grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(HeaderUIElement), qty);
			int width = qty.Column.Width;
			cancel = true;
			// ApplyAdjustment takes a pixel delta, and +30 on X would widen the column by 30 if
			// not vetoed.
			element.ApplyAdjustment(new Point(30, 0));
			Assert.Equal(width, qty.Column.Width);

			cancel = false;
			element.ApplyAdjustment(new Point(30, 0));
			Assert.Equal(width + 30, qty.Column.Width);
			// The accepted move and the accepted resize each add one After event; the vetoed
			// resize adds none.
			Assert.Equal(2, after);
		}

		[Fact]
		public void MovingAGroupRaisesBeforeAndAfterGroupPosChangedAndItsColumnsFollow()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// Each column gets its own new group, so group index 1, "HowMany", holds only Qty.
			band.Columns["Customer"].Group = band.Groups.Add("Who");
			band.Columns["Qty"].Group = band.Groups.Add("HowMany");
			GroupHeader howMany = band.Groups[1].Header;
			bool cancel = true;
			int after = 0;
			grid.BeforeGroupPosChanged += (s, e) => { Assert.Same(howMany, e.GroupHeaders[0]); e.Cancel = cancel; };
			grid.AfterGroupPosChanged += (s, e) => { Assert.Equal(PosChangedType.Moved, e.GroupPosChangedType); after++; };

			howMany.VisiblePosition = 0;
			Assert.Equal(1, howMany.VisiblePosition);
			Assert.Equal(0, after);

			cancel = false;
			howMany.VisiblePosition = 0;
			Assert.Same(howMany.Group, band.Groups[0]);
			Assert.Equal(1, after);
			// After the move, the HowMany header must end left of the group now at index 1, and in
			// row 0 the Qty cell must end left of the Customer cell, which shows the columns moved
			// with their group.
			UIElement main = grid.DisplayLayout.GetUIElement(true), row = main.GetDescendant(typeof(RowUIElement), grid.Rows[0]);
			Assert.True(main.GetDescendant(typeof(HeaderUIElement), howMany).Rect.Right <= main.GetDescendant(typeof(HeaderUIElement), band.Groups[1].Header).Rect.Left);
			Assert.True(row.GetDescendant(typeof(CellUIElement), band.Columns["Qty"]).Rect.Right <= row.GetDescendant(typeof(CellUIElement), band.Columns["Customer"]).Rect.Left);
		}

		[Fact]
		public void DraggingAHeaderEdgeInRowLayoutRaisesBeforeAndAfterRowLayoutItemResized()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// Places the first two columns side by side in one layout row, each spanning one cell,
			// before the band switches to ColumnLayout.
			for (int i = 0; i < 2; i++)
			{
				RowLayoutColumnInfo info = band.Columns[i].RowLayoutColumnInfo;
				info.OriginX = i;
				info.OriginY = 0;
				info.SpanX = info.SpanY = 1;
			}
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			UltraGridColumn qty = band.Columns["Qty"];
			int width = qty.Width, after = 0;
			bool cancel = true;
			// The proposed size is the old width plus the 30-pixel drag, checked before the grid
			// applies it.
			grid.BeforeRowLayoutItemResized += (s, e) => { Assert.Same(qty, e.RowLayoutItem); Assert.Equal(width + 30, e.NewSize.Width); e.Cancel = cancel; };
			grid.AfterRowLayoutItemResized += (s, e) => after++;
			// Fails the test if a row-layout resize also goes through the column-position events
			// that the plain resize uses.
			grid.BeforeColPosChanged += (s, e) => Assert.Fail("a row-layout item resize is not a column size");

			HeaderUIElement element = (HeaderUIElement)grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(HeaderUIElement), qty.Header);
			element.ApplyAdjustment(new Point(30, 0));
			Assert.Equal(width, qty.Width);
			Assert.Equal(0, after);

			cancel = false;
			element.ApplyAdjustment(new Point(30, 0));
			Assert.Equal(width + 30, qty.Width);
			// The cell drawn in row 0 must also be 30 pixels wider, so the layout is redone after
			// the accepted resize.
			Assert.Equal(width + 30, grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowUIElement), grid.Rows[0]).GetDescendant(typeof(CellUIElement), qty).Rect.Width);
			Assert.Equal(1, after);
		}

		[Fact]
		public void PressingAFilterButtonRaisesTheFilterDropDownEvents()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			UltraGridColumn customer = grid.DisplayLayout.Bands[0].Columns["Customer"];
			// Turning on filtering for Customer gives its header the filter button that is looked
			// up below.
			customer.AllowRowFiltering = DefaultableBoolean.True;
			string items = null;
			bool cancel = true;
			grid.BeforeRowFilterDropDownPopulate += (s, e) => Assert.Same(grid.Rows, e.Rows);
			// Records the display texts of the list the grid built, then vetoes or allows the
			// drop-down.
			grid.BeforeRowFilterDropDown += (s, e) => { items = string.Join(",", e.ValueList.ValueListItems.Select(i => i.DisplayText)); e.Cancel = cancel; };

			UIElement button = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(FilterDropDownButtonUIElement));
			// Aims at the button's centre; the same arguments serve for both the press and the
			// release.
			MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, button.Rect.X + button.Rect.Width / 2, button.Rect.Y + button.Rect.Height / 2, 0);
			grid.ControlUIElement.ProcessMouseDown(press);
			grid.ControlUIElement.ProcessMouseUp(press);
			// The two fixed entries come first, followed by the distinct Customer values in
			// alphabetical order.
			Assert.Equal("RowFilterDropDownAllItem,RowFilterDropDownCustomItem,Alder,Birch,Cedar", items);
			// A vetoed drop-down leaves no drop-down open, and the press on the filter button did
			// not sort the column.
			Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));
			Assert.Equal(SortIndicator.None, customer.SortIndicator);

			// A handler that fills the list itself keeps the grid from adding its items; uncanceled, the list drops down.
			cancel = false;
			grid.BeforeRowFilterDropDownPopulate += (s, e) => { e.ValueList.ValueListItems.Add("Birch", "Birch only"); e.Handled = true; };
			// Only a press this time; the assertions show that the list is open after the mouse
			// down alone.
			grid.ControlUIElement.ProcessMouseDown(press);
			Assert.Equal("Birch only", items);
			Assert.Same(grid, DropDownManager.GetCurrentDropDownControl(grid));
			// Closes the open list so it does not outlive the test.
			DropDownManager.CloseDropDown(grid);
		}

		[Fact]
		public void HidingABandRaisesBeforeAndAfterBandHiddenChanged()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			bool cancel = true;
			int after = 0;
			grid.BeforeBandHiddenChanged += (s, e) => e.Cancel = cancel;
			// Fires only for the accepted change, so after is 1 at the end.
			grid.AfterBandHiddenChanged += (s, e) => { Assert.Same(band, e.Band); after++; };

			band.Hidden = true;
			Assert.False(band.Hidden);

			cancel = false;
			band.Hidden = true;
			Assert.True(band.Hidden);
			Assert.Equal(1, after);
		}

		[Fact]
		public void EditingACellRaisesBeforeCellUpdateWithTheNewValue()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			UltraGridCell cell = grid.Rows[0].Cells["Qty"];
			object newValue = null;
			bool cancel = true;
			// Captures the proposed value before the grid writes it to the data source.
			grid.BeforeCellUpdate += (s, e) => { newValue = e.NewValue; e.Cancel = cancel; };

			cell.Activate();
			cell.EnterEditMode();
			GridInputTests.EditBox(grid).Text = "75";
			// The veto keeps the stored Qty at 3, while the handler saw "75", compared here
			// through ToString.
			cell.ExitEditMode(false);
			Assert.Equal("75", newValue.ToString());
			Assert.Equal(3, table.Rows[0]["Qty"]);

			cancel = false;
			// The second commit stores 75 without re-entering edit mode or retyping, so the vetoed
			// update left the typed text in the editor.
			cell.ExitEditMode(false);
			Assert.Equal(75, table.Rows[0]["Qty"]);
		}

		/// <summary>Hands the grid a touch gesture, as its window's touch messages would.</summary>
		private static void Touch(UltraGrid grid, GestureEventIds id, Point point, int deltaY)
		{
			// OnGesture is non-public, so reflection calls it with a gesture whose delta holds
			// only a vertical movement of deltaY pixels.
			typeof(UltraGrid).GetMethod("OnGesture", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new GestureEventArgs(id, point, new Point(0, deltaY)) });
		}

		[Fact]
		public void APressAndHoldSelectsTheRowUnderItUnlessACellIsBeingEdited()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			// Row 0 starts selected so the test can see whether a press and hold replaces the
			// selection.
			grid.Rows[0].Selected = true;
			Rectangle second = grid.Rows[1].GetUIElement().Rect;
			// Fifty pixels in from the row's left edge at half its height falls inside row 1.
			Point point = new Point(second.X + 50, second.Y + second.Height / 2);

			// With row 2's Qty cell in edit mode, the press and hold on row 1 leaves the selection
			// unchanged.
			grid.ActiveCell = grid.Rows[2].Cells["Qty"];
			grid.ActiveCell.EnterEditMode();
			Touch(grid, GestureEventIds.PressAndHold, point, 0);
			Assert.True(grid.Rows[0].Selected);

			// ExitEditMode(true) drops the edit; the next press and hold then leaves row 1 as the
			// only selected row.
			grid.ActiveCell.ExitEditMode(true);
			Touch(grid, GestureEventIds.PressAndHold, point, 0);
			Assert.Equal(new[] { grid.Rows[1] }, grid.Selected.Rows.Cast<UltraGridRow>());
		}

		[Fact]
		public void AVerticalPanOfThreeRowsHeightScrollsThreeRows()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			// Forty extra rows give the region room to scroll, and Refresh lets the grid lay them
			// out before anything is measured.
			for (int i = 0; i < 40; i++)
				table.Rows.Add("Oak", i);
			grid.Refresh();
			RowScrollRegion rsr = grid.DisplayLayout.RowScrollRegions[0];
			UIElement rows = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowColRegionIntersectionUIElement));
			Point point = new Point(rows.Rect.X + 50, rows.Rect.Y + 100);

			// The finger moves up by three rows' height: the rows follow it, so the grid shows from the fourth row on.
			grid.ActiveCell = grid.Rows[0].Cells["Qty"];
			grid.ActiveCell.EnterEditMode();
			// Starting a gesture ends the cell edit that was begun just before it.
			Touch(grid, GestureEventIds.GestureStarting, point, 0);
			Assert.False(grid.ActiveCell.IsInEditMode);
			Touch(grid, GestureEventIds.Pan, point, -3 * grid.Rows[0].Height);
			Assert.Equal(3, rsr.ScrollPosition);
			Assert.Same(grid.Rows[3], rsr.VisibleRows[0].Row);

			// Moving down by two rows plus 5 pixels scrolls back two rows, so 3 - 2 = 1; the extra
			// 5 pixels, less than one row's height, add no further step.
			Touch(grid, GestureEventIds.Pan, point, 2 * grid.Rows[0].Height + 5);
			Assert.Equal(1, rsr.ScrollPosition);

			// A middle-button pan, the pointer held below where it was pressed, scrolls down while it is held.
			Control control = grid;
			// Reflection on Control finds the protected handler, and invoking it on the grid
			// reaches the grid's own handling.
			MethodInfo mouse = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
			mouse.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Middle, 1, point.X, point.Y, 0) });
			typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Middle, 0, point.X, point.Y + 50, 0) });
			// Pumps messages for 400 ms so the held pan can scroll while the pointer stays 50
			// pixels below the press point.
			DateTime end = DateTime.Now.AddMilliseconds(400);
			while (DateTime.Now < end)
				Application.DoEvents();
			mouse.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Middle, 1, point.X, point.Y + 50, 0) });
			// The touch pans left the position at 1, so any downward scroll leaves it above 1.
			Assert.True(rsr.ScrollPosition > 1);
		}

		[Fact]
		public void UnselectingRowsAndDeletingASelectedRowsItemGoThroughTheSelectChangeEvents()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			UltraGridRow first = grid.Rows[0];
			string events = "";
			bool cancel = false;
			// Each Before records the proposed selection count and each After the resulting count,
			// which builds a letter-and-number trace.
			grid.BeforeSelectChange += (s, e) => { events += "b" + e.NewSelections.Rows.Count; e.Cancel = cancel; };
			grid.AfterSelectChange += (s, e) => events += "a" + grid.Selected.Rows.Count;
			first.Selected = true;
			grid.Rows[1].Selected = true;

			cancel = true;
			grid.Selected.Rows.Remove(first);
			Assert.True(first.Selected);
			cancel = false;
			grid.Selected.Rows.Remove(first);
			grid.Selected.Rows.Clear();
			// Selecting row 0 gives b1a1 and adding row 1 gives b2a2; the vetoed remove gives only
			// b1, the accepted remove b1a1, and Clear b0a0.
			Assert.Equal("b1a1b2a2b1b1a1b0a0", events);

			// A selected row whose item leaves the list leaves the selection.
			grid.Rows[2].Selected = true;
			// Deleting the DataRow drops the grid from 3 rows to 2, and its selection is emptied
			// through AfterSelectChange, whose last entry is a0.
			table.Rows[2].Delete();
			Assert.Equal(2, grid.Rows.Count);
			Assert.Equal(0, grid.Selected.Rows.Count);
			Assert.EndsWith("a0", events);
		}

		[Fact]
		public void ScrollingARowRegionRaisesBeforeAndAfterRowRegionScroll()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			for (int i = 0; i < 40; i++)
				table.Rows.Add("Oak", i);
			grid.Refresh();
			RowScrollRegion rsr = grid.DisplayLayout.RowScrollRegions[0];
			bool cancel = true;
			int newPosition = -1, after = 0;
			// NewState carries the position the grid would scroll to, and it can be read even when
			// the scroll is then vetoed.
			grid.BeforeRowRegionScroll += (s, e) => { newPosition = e.NewState.ScrollPosition; e.Cancel = cancel; };
			grid.AfterRowRegionScroll += (s, e) => { Assert.Same(rsr, e.RowScrollRegion); after++; };

			// Vetoed, the region stays at 0 with row 0 first in view, although the handler saw 2.
			rsr.ScrollPosition = 2;
			Assert.Equal(2, newPosition);
			Assert.Equal(0, rsr.ScrollPosition);
			Assert.Same(grid.Rows[0], rsr.VisibleRows[0].Row);

			cancel = false;
			rsr.ScrollPosition = 2;
			Assert.Equal(2, rsr.ScrollPosition);
			Assert.Equal(1, after);
		}

		[Fact]
		public void ClickingAHeaderRaisesBeforeSortChangeWithTheNewSort()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			UltraGridColumn qty = band.Columns["Qty"];
			SortedColumnsCollection newSort = null;
			bool cancel = true;
			// e.SortedColumns is the proposed sort, so it lists Qty even when the change is
			// vetoed.
			grid.BeforeSortChange += (s, e) => { Assert.Same(band, e.Band); newSort = e.SortedColumns; e.Cancel = cancel; };

			Click(grid, grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(HeaderUIElement), qty.Header));
			Assert.Same(qty, newSort[0]);
			// The veto leaves the band unsorted and Cedar still in row 0.
			Assert.Equal(0, band.SortedColumns.Count);
			Assert.Equal("Cedar", grid.Rows[0].Cells["Customer"].Value);

			cancel = false;
			Click(grid, grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(HeaderUIElement), qty.Header));
			Assert.Same(qty, band.SortedColumns[0]);
			// Accepted, the click sorts by Qty and Alder moves to row 0.
			Assert.Equal("Alder", grid.Rows[0].Cells["Customer"].Value);
		}

		[Fact]
		public void RowsRaiseInitializeRowAndAClickOnTheIndicatorExpandsAndCollapses()
		{
			// A relation from Orders.Id to Lines.OrderId, both 1, gives the single order one child
			// row in the band keyed "Lines".
			DataSet set = new DataSet();
			DataTable orders = set.Tables.Add("Orders");
			orders.Columns.Add("Id", typeof(int));
			orders.Rows.Add(1);
			DataTable lines = set.Tables.Add("Lines");
			lines.Columns.Add("OrderId", typeof(int));
			lines.Rows.Add(1);
			set.Relations.Add("Lines", orders.Columns["Id"], lines.Columns["OrderId"]);
			Form form = new Form { ClientSize = new Size(400, 300) };
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
			bool cancel = true;
			// Logs band keys so the order of row initialisation and the expand and collapse events
			// can be checked in one list.
			grid.InitializeRow += (s, e) => seen.Add("Init " + e.Row.Band.Key);
			grid.BeforeRowExpanded += (s, e) => { seen.Add("BeforeExpanded"); e.Cancel = cancel; };
			grid.AfterRowExpanded += (s, e) => seen.Add("AfterExpanded");
			grid.BeforeRowCollapsed += (s, e) => seen.Add("BeforeCollapsed");
			grid.AfterRowCollapsed += (s, e) => { Assert.Same(grid.Rows[0], e.Row); seen.Add("AfterCollapsed"); };
			grid.SetDataBinding(set, "Orders");
			form.Show();
			grid.Refresh();

			// The first click is vetoed: only BeforeExpanded is logged and the row stays
			// collapsed.
			Click(grid, grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(ExpansionIndicatorUIElement)));
			Assert.False(grid.Rows[0].Expanded);
			cancel = false;
			Click(grid, grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(ExpansionIndicatorUIElement)));
			// The indicator is looked up again after a refresh, so the third click hits the
			// element drawn for the expanded row.
			grid.Refresh();
			Click(grid, grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(ExpansionIndicatorUIElement)));
			// Both rows are initialised before any click; the vetoed click logs one
			// BeforeExpanded, the accepted click BeforeExpanded and AfterExpanded, and the third
			// click collapses the row.
			Assert.Equal(new[] { "Init Orders", "Init Lines", "BeforeExpanded", "BeforeExpanded", "AfterExpanded", "BeforeCollapsed", "AfterCollapsed" }, seen);
		}

		[Fact]
		public void FilterRowDecidesWhetherEachRowIsFilteredOut()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			grid.FilterRow += (s, e) =>
			{
				string customer = (string)e.Row.Cells["Customer"].Value;
				if ("Alder" == customer)
				{
					// Alder fails Qty > 1, so the grid has already marked it filtered out, and the
					// handler overrides that.
					Assert.True(e.RowFilteredOut);
					e.RowFilteredOut = false;
				}
				else if ("Birch" == customer)
					e.RowFilteredOut = true;
			};

			// Adding the condition filters the rows at once, calling FilterRow for each of them.
			FilterCondition condition = grid.DisplayLayout.Bands[0].ColumnFilters["Qty"].FilterConditions.Add(FilterComparisionOperator.GreaterThan, 1);
			Assert.False(grid.Rows[0].HiddenResolved);
			Assert.False(grid.Rows[1].HiddenResolved);
			Assert.True(grid.Rows[2].HiddenResolved);

			// A changed condition filters the rows again.
			condition.CompareValue = 3;
			// Row 0 holds Qty 3, and 3 > 3 is false, so the changed condition now hides it.
			Assert.True(grid.Rows[0].HiddenResolved);
		}

		[Fact]
		public void EditingASummedCellRaisesSummaryValueChanged()
		{
			DataTable table;
			UltraGrid grid = GridInputTests.ShownGrid(out table);
			// Sums Qty over the rows under the key "Total".
			grid.DisplayLayout.Bands[0].Summaries.Add("Total", SummaryType.Sum, grid.DisplayLayout.Bands[0].Columns["Qty"]);
			SummaryValue changed = null;
			object value = null;
			grid.SummaryValueChanged += (s, e) => { changed = e.SummaryValue; value = e.SummaryValue.Value; };

			// Editing Customer leaves the Qty sum unchanged, so no SummaryValueChanged is raised.
			UltraGridCell cell = grid.Rows[0].Cells["Customer"];
			cell.Activate();
			cell.EnterEditMode();
			GridInputTests.EditBox(grid).Text = "Elm";
			cell.ExitEditMode(false);
			Assert.Null(changed);

			cell = grid.Rows[0].Cells["Qty"];
			cell.Activate();
			cell.EnterEditMode();
			GridInputTests.EditBox(grid).Text = "10";
			cell.ExitEditMode(false);
			Assert.Same(grid.Rows.SummaryValues["Total"], changed);
			// Row 0's Qty goes from 3 to 10 and the total reads 13, so the other rows add up to 3;
			// the sum comes back as a decimal.
			Assert.Equal(13m, value);
		}

		[Fact]
		public void ChoosingADropDownRowRaisesRowSelected()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Label", typeof(string));
			table.Rows.Add("Basic");
			table.Rows.Add("Premium");
			Form form = new Form();
			UltraDropDown dropDown = new UltraDropDown();
			form.Controls.Add(dropDown);
			dropDown.DataSource = table;
			RowSelectedEventArgs args = null;
			dropDown.RowSelected += (s, e) => args = e;

			// Setting SelectedRow from code raises RowSelected, with Owner set to the drop-down
			// and Row to the chosen row.
			dropDown.SelectedRow = dropDown.Rows[1];
			Assert.Same(dropDown, args.Owner);
			Assert.Same(dropDown.Rows[1], args.Row);
		}

		/// <summary>Presses and releases the left button at the middle of the element.</summary>
		internal static void Click(Control control, UIElement element)
		{
			// Aims at the element's centre, and one arguments object serves for both press and
			// release.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2, 0);
			// Calls the protected handlers through reflection, so the click is handled without
			// posting window messages.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}
	}
}
