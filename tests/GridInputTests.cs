/*
 * Drives UltraGrid through simulated user input and checks the data, the grid's state and the
 * elements it draws. UserGrid calls the grid's protected mouse and key handlers, so a test can
 * press, move, release, hover and type at points. ShownGrid gives each test a shown, drawn grid
 * over a three-order table whose data errors are cancelled. Find walks the element tree depth
 * first. CellElement, Center, EditBox, KeyDown and HoldKeys turn rows, elements and keys into
 * input. Tests look elements up again after layout changes so rectangles match the current layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridInputTests
	{
		/// <summary>A grid whose mouse and key handlers a test drives as a user's input would.</summary>
		internal sealed class UserGrid : UltraGrid
		{
			/// <summary>
			/// The click count is 1 for a press and 0 for a move. Move keeps the left button set,
			/// so a Move after Press is a drag.
			/// </summary>
			public void Press(Point point)
			{
				this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
			}

			public void Move(Point point)
			{
				this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, point.X, point.Y, 0));
			}

			/// <summary>Moves the mouse over the point with no button held, or out of the grid where point is null.</summary>
			public void Hover(Point? point)
			{
				// A null point raises mouse leave, which ends hot tracking.
				if (null == point)
					this.OnMouseLeave(EventArgs.Empty);
				else
					this.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, point.Value.X, point.Value.Y, 0));
			}

			public void Release(Point point)
			{
				this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
			}

			public void Click(Point point)
			{
				// A press and a release at the same point with no move between make a click rather
				// than a drag.
				this.Press(point);
				this.Release(point);
			}

			public void Type(char c)
			{
				// Only the KeyPress handler runs, so a character is typed without any key-down
				// handling.
				this.OnKeyPress(new KeyPressEventArgs(c));
			}
		}

		/// <summary>A shown form holding a grid bound to three orders, whose data errors are taken without a message box.</summary>
		internal static UserGrid ShownGrid(out DataTable table)
		{
			// The rows go in out of order (Cedar 3, Alder 1, Birch 2), so sorting and grouping
			// visibly change them.
			table = new DataTable("Orders");
			table.Columns.Add("Customer", typeof(string));
			table.Columns.Add("Qty", typeof(int));
			table.Rows.Add("Cedar", 3);
			table.Rows.Add("Alder", 1);
			table.Rows.Add("Birch", 2);

			Form form = new Form { ClientSize = new Size(400, 300) };
			UserGrid grid = new UserGrid { Dock = DockStyle.Fill };
			// Cancelling keeps the grid from showing its own message for a refused value. Tests
			// that need the error details add a later handler.
			grid.Error += (sender, e) => e.Cancel = true;
			form.Controls.Add(grid);
			grid.DataSource = table;
			form.Show();
			// Draws the grid once so its elements are laid out before a test looks them up.
			GridDrawTests.Draw(grid).Dispose();
			return grid;
		}

		internal static T Find<T>(UltraGrid grid, Predicate<T> match) where T : UIElement
		{
			// Searches from the layout's main element.
			return Find(grid.DisplayLayout.GetUIElement(true), match);
		}

		private static T Find<T>(UIElement element, Predicate<T> match) where T : UIElement
		{
			// Depth first, the element before its children. The first match in that order wins,
			// and null means nothing matched.
			T found = element as T;

			if (null != found && match(found))
				return found;

			foreach (UIElement child in element.ChildElements)
			{
				found = Find(child, match);

				if (null != found)
					return found;
			}

			return null;
		}

		internal static CellUIElement CellElement(UltraGrid grid, int row, string key)
		{
			// Returns null where the row's cell is not drawn, as in a compressed card.
			UltraGridRow gridRow = grid.Rows[row];
			return Find<CellUIElement>(grid, e => e.Row == gridRow && e.Column.Key == key);
		}

		internal static Point Center(UIElement element)
		{
			Rectangle rect = element.Rect;
			// Uses integer halves: a rectangle 75 wide starting at X 10 gives a centre X of 47.
			return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
		}

		/// <summary>Presses a key in the control with the focus, the in-place text box.</summary>
		internal static void KeyDown(Control control, Keys key)
		{
			// OnKeyDown is protected, so it is called through reflection on the grid or on its
			// text box, whichever the test names.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyEventArgs(key) });
		}

		/// <summary>Runs the action with the modifier keys held, as Mono's keyboard state holds them.</summary>
		internal static void HoldKeys(Keys keys, Action action)
		{
			// Reaches Mono's private XplatUI driver and its keyboard's key_state_table, the byte
			// array that the held modifiers are read from.
			object driver = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetField("driver", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			object keyboard = driver.GetType().GetField("Keyboard", BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(driver);
			byte[] state = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
			// 0x80 marks a key as held. Each modifier not named in keys is set to 0, so no earlier
			// state carries over.
			state[(int)Keys.ControlKey] = (byte)(0 == (keys & Keys.Control) ? 0 : 0x80);
			state[(int)Keys.ShiftKey] = (byte)(0 == (keys & Keys.Shift) ? 0 : 0x80);

			try
			{
				action();
			}
			finally
			{
				// The finally block clears both keys even if the action throws, so later input
				// sees no modifier held.
				state[(int)Keys.ControlKey] = state[(int)Keys.ShiftKey] = 0;
			}
		}

		internal static TextBox EditBox(UltraGrid grid)
		{
			// The in-place editor is a TextBox child of the grid while a cell or caption is being
			// edited. Null means no edit is open.
			foreach (Control control in grid.Controls)
			{
				if (control is TextBox)
					return (TextBox)control;
			}

			return null;
		}

		/// <summary>The grid of ShownGrid with a second Alder order, in the Outlook group-by view.</summary>
		private static UserGrid OutlookGrid()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			// The second Alder order gives the Alder group two rows, which the Qty grouping then
			// splits.
			table.Rows.Add("Alder", 5);
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			GridDrawTests.Draw(grid).Dispose();
			return grid;
		}

		[Fact]
		public void GroupByColumnsGroupTheRowsUnderIndentedNestedGroupByRowsJoinedByConnectors()
		{
			UserGrid grid = OutlookGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// Customer ascending and Qty descending, both grouping, make two levels: customers,
			// then quantities within each.
			band.SortedColumns.Add(band.Columns["Customer"], false, true);
			band.SortedColumns.Add(band.Columns["Qty"], true, true);

			// Each description ends with the column, the value and the number of rows in the
			// group. Alder has two orders, so it ends in 2.
			Assert.Equal(new[] { "GroupByRowDescription Customer Alder 2", "GroupByRowDescription Customer Birch 1", "GroupByRowDescription Customer Cedar 1" },
				grid.Rows.Cast<UltraGridRow>().Select(row => row.Description));
			UltraGridGroupByRow alder = (UltraGridGroupByRow)grid.Rows[0];
			UltraGridGroupByRow five = (UltraGridGroupByRow)alder.Rows[0];
			// Inside Alder, Qty 5 comes before 1 because that sort is descending.
			Assert.Equal(new[] { "GroupByRowDescription Qty 5 1", "GroupByRowDescription Qty 1 1" }, alder.Rows.Cast<UltraGridRow>().Select(row => row.Description));
			Assert.Equal(5, five.Rows[0].Cells["Qty"].Value);
			Assert.Same(five, five.Rows[0].ParentRow);

			// The grouped Customer column hides; Qty, the last group-by column, stays as no other column shows.
			Assert.Equal(new[] { "Qty" }, GridDrawTests.All<HeaderUIElement>(grid).Select(header => header.Header.Caption));
			// With every group collapsed, only the three top group-by rows are drawn.
			Assert.Equal(3, GridDrawTests.All<GroupByRowUIElement>(grid).Count);

			// The down arrow makes the first group-by row the active row; it has no cell to activate.
			KeyDown(grid, Keys.Down);
			Assert.Same(alder, grid.ActiveRow);
			Assert.Null(grid.ActiveCell);

			// Expanding Alder through its indicator and then expanding the Qty 5 group directly
			// brings exactly one data row into view.
			grid.Click(Center(Find<ExpansionIndicatorUIElement>(grid, e => e.Row == alder)));
			five.Expanded = true;
			GridDrawTests.Draw(grid).Dispose();

			List<GroupByRowUIElement> groupByRows = GridDrawTests.All<GroupByRowUIElement>(grid);
			RowUIElement dataRow = GridDrawTests.All<RowUIElement>(grid).Single();
			Assert.Equal(new[] { "GroupByRowDescription Customer Alder 2", "GroupByRowDescription Qty 5 1", "GroupByRowDescription Qty 1 1", "GroupByRowDescription Customer Birch 1", "GroupByRowDescription Customer Cedar 1" },
				groupByRows.Select(row => row.Row.Description));
			Assert.Same(five.Rows[0], dataRow.Row);
			// Each level is indented 16 pixels from the level above.
			Assert.Equal(groupByRows[0].Rect.X + 16, groupByRows[1].Rect.X);
			Assert.Equal(groupByRows[1].Rect.X + 16, dataRow.Rect.X);
			Assert.True(dataRow.Rect.Top > groupByRows[1].Rect.Bottom, "the data row has its headers above it");

			// A line runs down from each expanded group-by row along its rows, in the indent before them.
			List<GroupByRowConnectorUIElement> connectors = GridDrawTests.All<GroupByRowConnectorUIElement>(grid);
			// There are two connectors, one for each expanded group-by row, at that row's left
			// edge. Both lie between the Alder row and the Birch row.
			Assert.Equal(new[] { groupByRows[0].Rect.X, groupByRows[1].Rect.X }, connectors.Select(c => c.Rect.X).OrderBy(x => x));
			Assert.True(connectors.TrueForAll(c => c.Rect.Top >= groupByRows[0].Rect.Bottom && c.Rect.Bottom <= groupByRows[3].Rect.Top));

			// A row added through the add-new box goes into its own group, expanded to show it.
			grid.DisplayLayout.AddNewBox.Hidden = false;
			GridDrawTests.Draw(grid).Dispose();
			// The add-new button is found by its text, which is the table's name.
			grid.Click(Center(Find<AddNewRowButtonUIElement>(grid, e => e.Text == "Orders")));
			Assert.Equal(4, grid.Rows.Count);
			// Both the Qty group and the Customer group above the new row are expanded.
			Assert.True(grid.ActiveRow.ParentRow.Expanded && grid.ActiveRow.ParentRow.ParentRow.Expanded);
		}

		[Fact]
		public void HeaderDraggedIntoTheGroupByBoxGroupsTheRowsWhoseButtonFlipsAndUngroupsThem()
		{
			UserGrid grid = OutlookGrid();
			grid.DisplayLayout.GroupByBox.Prompt = "Drop a header here";
			GroupByBoxUIElement box = Find<GroupByBoxUIElement>(grid, e => true);
			Assert.Equal("Drop a header here", ((TextUIElement)box.GetDescendant(typeof(TextUIElement))).Text);
			// The group-by box lies above the column headers.
			Assert.True(box.Rect.Bottom <= GridDrawTests.All<HeaderUIElement>(grid)[0].Rect.Top);

			Point header = Center(Find<HeaderUIElement>(grid, e => e.Header.Caption == "Customer"));
			// The press, a small move and a move into the box form a header drag. The release over
			// the box groups by Customer, ascending.
			grid.Press(header);
			grid.Move(new Point(header.X, header.Y - 10));
			grid.Move(Center(box));
			grid.Release(Center(box));

			Assert.Equal(new[] { "Alder", "Birch", "Cedar" }, grid.Rows.Cast<UltraGridGroupByRow>().Select(row => row.Value));
			GroupByButtonUIElement button = Find<GroupByButtonUIElement>(grid, e => true);
			Assert.Equal("Customer", ((TextUIElement)button.GetDescendant(typeof(TextUIElement))).Text);

			// A click on the group-by button reverses the order of the groups.
			grid.Click(Center(button));
			Assert.Equal(new[] { "Cedar", "Birch", "Alder" }, grid.Rows.Cast<UltraGridGroupByRow>().Select(row => row.Value));

			Point rows = Center(Find<GroupByRowUIElement>(grid, e => true));
			// Dragging the button from the box onto the rows ungroups them: four data rows come
			// back and the button is gone.
			grid.Press(Center(Find<GroupByButtonUIElement>(grid, e => true)));
			grid.Move(rows);
			grid.Release(rows);
			Assert.Equal(4, grid.Rows.Count);
			Assert.True(grid.Rows[0].IsDataRow);
			Assert.Null(Find<GroupByButtonUIElement>(grid, e => true));
		}

		[Fact]
		public void HeaderClickSortsAndEdgeDragSizesTheColumn()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridColumn customer = grid.DisplayLayout.Bands[0].Columns["Customer"];
			HeaderUIElement header = Find<HeaderUIElement>(grid, e => e.Header == customer.Header);
			// Birch becomes a second Alder, so two equal cells can merge once the rows are sorted.
			table.Rows[2]["Customer"] = "Alder";
			// OnlyWhenSorted merges nothing until the click sorts by Customer.
			grid.DisplayLayout.Override.MergedCellStyle = MergedCellStyle.OnlyWhenSorted;
			GridDrawTests.Painted(grid);

			// The click sorts the rows; the next paint shows them in order, the arrow, and the equal cells merged.
			grid.Click(Center(header));
			Assert.Equal(SortIndicator.Ascending, customer.SortIndicator);
			UIElement drawn = GridDrawTests.Painted(grid);
			// Ascending by Customer gives Alder 1, Alder 2, Cedar 3, so Qty reads 1,2,3.
			Assert.Equal(new object[] { 1, 2, 3 }, GridDrawTests.All(drawn, new System.Collections.Generic.List<RowUIElement>()).ConvertAll(r => r.Row.Cells["Qty"].Value));
			Assert.NotNull(Find<SortIndicatorUIElement>(drawn, e => true));
			Assert.Equal("Alder", ((TextUIElement)Find<MergedCellUIElement>(drawn, e => true).GetDescendant(typeof(TextUIElement))).Text);

			int width = customer.Width;
			// The press goes two pixels inside the header's right edge, where the drag sizes the
			// column.
			Point edge = new Point(header.Rect.Right - 2, header.Rect.Y + header.Rect.Height / 2);
			grid.Press(edge);
			grid.Move(new Point(edge.X + 40, edge.Y));
			grid.Release(new Point(edge.X + 40, edge.Y));

			// The column grows by the full 40-pixel drag, and the sort is untouched, so the press
			// on the edge was not taken as a sort click.
			Assert.Equal(width + 40, customer.Width);
			Assert.Equal(SortIndicator.Ascending, customer.SortIndicator);
			header = Find<HeaderUIElement>(grid, e => e.Header == customer.Header);
			// The re-found header's edge sits under the release point.
			Assert.Equal(edge.X + 40, header.Rect.Right - 2);
		}

		[Fact]
		public void AHeaderClickWhileACellIsEditedWritesTheEditThenSorts()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridColumn qty = grid.DisplayLayout.Bands[0].Columns["Qty"];

			grid.Click(Center(CellElement(grid, 0, "Qty")));
			// The box starts with its text selected, so setting SelectedText replaces 3 with 9.
			EditBox(grid).SelectedText = "9";
			grid.Click(Center(Find<HeaderUIElement>(grid, e => e.Header == qty.Header)));

			Assert.Null(EditBox(grid));
			Assert.Equal(9, table.Rows[0]["Qty"]);
			// Before sorting, the header click writes the edit. Ascending by Qty (1, 2, 9) then
			// moves the edited row to the end.
			Assert.Equal(9, grid.Rows[2].Cells["Qty"].Value);
		}

		[Fact]
		public void WithAllowHeaderEditAClickOnTheCaptionEditsItAndEnterSetsIt()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridColumn qty = grid.DisplayLayout.Bands[0].Columns["Qty"];
			grid.DisplayLayout.Override.AllowHeaderEdit = DefaultableBoolean.True;

			// The click edits the caption in place instead of sorting.
			grid.Click(Center(Find<HeaderUIElement>(grid, e => e.Header == qty.Header).GetDescendant(typeof(TextUIElement))));
			TextBox box = EditBox(grid);
			Assert.Equal("Qty", box.Text);
			Assert.Equal(SortIndicator.None, qty.SortIndicator);

			box.SelectedText = "Amount";
			KeyDown(box, Keys.Enter);
			Assert.Null(EditBox(grid));
			Assert.Equal("Amount", qty.Header.Caption);
			// After a paint, the header draws the new caption.
			Assert.Equal("Amount", ((TextUIElement)Find<HeaderUIElement>(GridDrawTests.Painted(grid), e => e.Header == qty.Header).GetDescendant(typeof(TextUIElement))).Text);
		}

		[Fact]
		public void TypedValueIsWrittenOnEnterAndARefusedOneLeavesTheOldValue()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);

			// A click edits the cell (the default click action): the text box over the cell holds its text.
			grid.Click(Center(CellElement(grid, 0, "Qty")));
			TextBox box = EditBox(grid);
			Assert.Equal("3", box.Text);
			// The box starts with "3" selected, so this replaces it with 75.
			box.SelectedText = "75";
			KeyDown(box, Keys.Enter);

			Assert.Equal(75, table.Rows[0]["Qty"]);
			Assert.Null(EditBox(grid));
			Assert.Equal("75", ((TextUIElement)CellElement(grid, 0, "Qty").GetDescendant(typeof(TextUIElement))).Text);

			// Where a click only selects, typing on the active cell starts the edit with the typed character.
			grid.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
			grid.Click(Center(CellElement(grid, 1, "Qty")));
			Assert.Null(EditBox(grid));
			Assert.Equal(1, grid.ActiveCell.Row.Index);
			// The appearance is set before typing so the editor takes it when it opens.
			grid.DisplayLayout.Override.EditCellAppearance.BackColor = Color.Yellow;
			grid.Type('x');
			Assert.Equal("x", EditBox(grid).Text);
			Assert.Equal(Color.Yellow, EditBox(grid).BackColor);

			// Text that isn't a number is refused: the editor stays open and the table keeps its value; Escape drops the text.
			KeyDown(EditBox(grid), Keys.Enter);
			// "x" does not convert to int.
			Assert.True(grid.ActiveCell.IsInEditMode);
			Assert.Equal(1, table.Rows[1]["Qty"]);

			KeyDown(EditBox(grid), Keys.Escape);
			Assert.False(grid.ActiveCell.IsInEditMode);
			Assert.Equal(1, table.Rows[1]["Qty"]);
		}

		[Fact]
		public void AnUnboundCellKeepsTheValueSetOrTypedInItsTypeForFormulasSummariesAndSorts()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// Note has no data type set. Num is int, so a string set into it is converted.
			band.Columns.Add("Note");
			UltraGridColumn num = band.Columns.Add("Num");
			num.DataType = typeof(int);
			grid.CalcManager = new Infragistics.Win.UltraWinCalcManager.UltraCalcManager();
			// Twice's formula is evaluated through the calc manager set on the grid above.
			band.Columns.Add("Twice").Formula = "[Num]*2";
			object updated = null;
			grid.BeforeCellUpdate += (sender, e) => updated = e.NewValue;

			grid.Rows[0].Cells["Note"].Value = "n0";
			grid.Rows[1].Cells["Num"].Value = "5";
			// BeforeCellUpdate sees the value as it was set, the string "5", while the cell stores
			// the int 5.
			Assert.Equal("5", updated);
			Assert.Equal("n0", grid.Rows[0].Cells["Note"].Value);
			Assert.Equal(5, grid.Rows[1].Cells["Num"].Value);
			Assert.Equal("n0", ((TextUIElement)Find<CellUIElement>(GridDrawTests.Painted(grid), e => e.Row == grid.Rows[0] && e.Column.Key == "Note").GetDescendant(typeof(TextUIElement))).Text);

			// A click edits the unbound cell; the typed text is written as the column's type.
			grid.Click(Center(CellElement(grid, 0, "Num")));
			EditBox(grid).SelectedText = "7";
			KeyDown(EditBox(grid), Keys.Enter);
			Assert.Equal(7, grid.Rows[0].Cells["Num"].Value);
			// Num 7 gives Twice 14. The sum over Num is 7 + 5 = 12, with the empty Num left out,
			// and it comes back as a decimal.
			Assert.Equal("14", grid.Rows[0].Cells["Twice"].Text);
			band.Summaries.Add("NumSum", SummaryType.Sum, num);
			Assert.Equal(12m, grid.Rows.SummaryValues["NumSum"].Value);

			// Sorted and with a row added, each value stays with its row.
			table.Rows.Add("Elm", 4);
			// Sorting by Num ascending puts Birch and Elm, which have no Num, first, then Alder 5
			// and Cedar 7. Cedar's row keeps its Note n0.
			num.ClickSortIndicator();
			Assert.Equal(new[] { "Birch", "Elm", "Alder", "Cedar" }, grid.Rows.Cast<UltraGridRow>().Select(r => (string)r.Cells["Customer"].Value).ToArray());
			Assert.Equal("n0", grid.Rows[3].Cells["Note"].Value);
		}

		[Fact]
		public void ARefusedCellOrRowRaisesErrorWithItsDataErrorInfoAndStaysAsItIs()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			// Customer becomes the primary key, so it may not be null, and a new row with no
			// customer breaks that rule.
			table.PrimaryKey = new[] { table.Columns["Customer"] };
			grid.DisplayLayout.AddNewBox.Hidden = false;
			List<DataErrorInfo> errors = new List<DataErrorInfo>();
			// This handler runs after ShownGrid's cancelling one, so it records each error.
			grid.Error += (sender, e) => errors.Add(e.DataErrorInfo);
			Point other = Center(CellElement(grid, 1, "Qty"));

			// 12x in an int cell: a click on another cell leaves it editing, the focus in its box.
			grid.Click(Center(CellElement(grid, 0, "Qty")));
			EditBox(grid).SelectedText = "12x";
			// The press and release at the other cell arrive as window messages, with Y in the
			// high half of the parameter and X in the low half.
			GridScrollTests.Send(grid, 0x201, 1, other.Y << 16 | other.X);
			GridScrollTests.Send(grid, 0x202, 0, other.Y << 16 | other.X);
			// The cell error names its source, row, cell and the refused text.
			Assert.Equal(new object[] { DataErrorSource.CellUpdate, grid.Rows[0], grid.Rows[0].Cells["Qty"], "12x" }, new object[] { errors[0].Source, errors[0].Row, errors[0].Cell, errors[0].InvalidValue });
			Assert.True(grid.Rows[0].Cells["Qty"].IsInEditMode);
			Assert.True(EditBox(grid).Focused);
			KeyDown(EditBox(grid), Keys.Escape);

			// A new row its table refuses (no customer for the key) stays active when left.
			grid.Click(Center(Find<AddNewRowButtonUIElement>(grid, e => e.Text == "Orders")));
			UltraGridRow added = grid.ActiveRow;
			grid.Click(other);
			// The row error has no cell, and the refused new row stays the active row.
			Assert.Equal(new object[] { DataErrorSource.RowUpdate, added, null, added }, new object[] { errors[1].Source, errors[1].Row, errors[1].Cell, grid.ActiveRow });
			Assert.IsType<NoNullAllowedException>(errors[1].Exception);
		}

		[Fact]
		public void NavigationKeysEndAnEditAsEnterDoesAndTheGridKeepsTheFocus()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);

			// Down on a refused value stays in edit; after Escape the grid has the focus back.
			grid.Click(Center(CellElement(grid, 0, "Qty")));
			EditBox(grid).SelectedText = "x";
			// A key-down message for Down goes straight to the edit box.
			GridScrollTests.Send(EditBox(grid), 0x100, (int)Keys.Down, 0);
			Assert.True(grid.ActiveCell.IsInEditMode);
			KeyDown(EditBox(grid), Keys.Escape);
			Assert.True(grid.Focused);

			// Down writes the value and moves to the next row; Tab ends the edit too, and the text box goes.
			grid.Click(Center(CellElement(grid, 0, "Qty")));
			EditBox(grid).SelectedText = "7";
			GridScrollTests.Send(EditBox(grid), 0x100, (int)Keys.Down, 0);
			Assert.Equal(7, table.Rows[0]["Qty"]);
			Assert.Same(grid.Rows[1], grid.ActiveRow);
			Assert.Null(EditBox(grid));
			grid.Click(Center(CellElement(grid, 1, "Customer")));
			// Tab from Customer moves to Qty and closes the editor.
			GridScrollTests.Send(EditBox(grid), 0x100, (int)Keys.Tab, 0);
			Assert.Null(EditBox(grid));
			Assert.Equal("Qty", grid.ActiveCell.Column.Key);

			// After Enter a click on a row selector selects the row.
			grid.Click(Center(CellElement(grid, 2, "Customer")));
			KeyDown(EditBox(grid), Keys.Enter);
			// Enter ended the edit first, so the click on the selector selects row 0.
			grid.Click(Center(Find<RowSelectorUIElementBase>(grid, e => e.Row == grid.Rows[0])));
			Assert.True(grid.Rows[0].Selected);
		}

		[Fact]
		public void DraggingARowSelectorsBottomEdgeSizesTheRowWhereRowSizingAllowsAfterBeforeRowResize()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridRow row = grid.Rows[0];
			int height = row.Height;
			bool cancel = true;
			// The handler checks the proposed height, which is the old height plus the 15-pixel
			// drag, then applies the cancel flag.
			grid.BeforeRowResize += (s, e) => { Assert.Same(row, e.Row); Assert.Equal(height + 15, e.NewHeight); e.Cancel = cancel; };
			Rectangle selector = Find<RowSelectorUIElementBase>(grid, e => e.Row == row).Rect;
			// The press lands one pixel above the selector's bottom, on the edge that sizes the
			// row.
			Point edge = new Point(selector.X + selector.Width / 2, selector.Bottom - 1);
			Action drag = () =>
			{
				grid.Press(edge);
				grid.Move(new Point(edge.X, edge.Y + 15));
				grid.Release(new Point(edge.X, edge.Y + 15));
			};

			// Without RowSizing the edge doesn't size the row; with it, a BeforeRowResize that cancels keeps the height, and one that lets it through gives the row the height the args bring.
			drag();
			Assert.Equal(height, row.Height);
			grid.DisplayLayout.Override.RowSizing = RowSizing.Free;
			// Drawing again lets the selector pick up the new RowSizing.
			GridDrawTests.Draw(grid).Dispose();
			drag();
			Assert.Equal(height, row.Height);
			cancel = false;
			drag();

			Assert.Equal(height + 15, row.Height);
			Assert.Equal(selector.Height + 15, Find<RowSelectorUIElementBase>(grid, e => e.Row == row).Rect.Height);
			// The next row's selector moves down by the same 15 pixels.
			Assert.Equal(selector.Bottom + 15, Find<RowSelectorUIElementBase>(grid, e => e.Row == grid.Rows[1]).Rect.Top);
		}

		[Fact]
		public void DraggingARowSelectorsBottomEdgeInRowLayoutGivesTheBottomCellAndTheRowTheNewHeight()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// OriginY 1 puts Qty on a second line of the row layout, making it the bottom cell.
			band.Columns["Qty"].RowLayoutColumnInfo.OriginY = 1;
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			grid.DisplayLayout.Override.RowSizing = RowSizing.Free;
			GridDrawTests.Draw(grid).Dispose();
			Func<Rectangle> qty = () => Find<CellUIElement>(grid, e => e.Row == grid.Rows[0] && e.Column == band.Columns["Qty"]).Rect;
			Rectangle cell = qty(), selector = Find<RowSelectorUIElementBase>(grid, e => e.Row == grid.Rows[0]).Rect;

			// A second drag starts from the height the first gave.
			for (int i = 1; i <= 2; i++)
			{
				Rectangle edge = Find<RowSelectorUIElementBase>(grid, e => e.Row == grid.Rows[0]).Rect;
				// Each pass grabs the current edge one pixel above the bottom and releases 19
				// below it, a 20-pixel drag.
				grid.Press(new Point(edge.X + edge.Width / 2, edge.Bottom - 1));
				grid.Move(new Point(edge.X + edge.Width / 2, edge.Bottom + 19));
				grid.Release(new Point(edge.X + edge.Width / 2, edge.Bottom + 19));
				// Each pass adds 20 to both the Qty cell and the selector: +20 after the first,
				// +40 after the second.
				Assert.Equal(cell.Height + 20 * i, qty().Height);
				Assert.Equal(selector.Height + 20 * i, Find<RowSelectorUIElementBase>(grid, e => e.Row == grid.Rows[0]).Rect.Height);
			}
		}

		[Fact]
		public void TheDeleteKeyDeletesTheSelectedRowsAfterBeforeRowsDeleted()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridRow[] deleted = null;
			bool cancel = true;
			// Records the rows offered for deletion, cancels while cancel is true, and turns off
			// the prompt so no message box appears.
			grid.BeforeRowsDeleted += (s, e) => { deleted = e.Rows; e.Cancel = cancel; e.DisplayPromptMsg = false; };
			grid.Click(Center(Find<RowSelectorUIElementBase>(grid, e => e.Row == grid.Rows[1])));
			UltraGridRow alder = grid.Rows[1];

			// Cancelled: Alder was offered but the table keeps its three rows.
			KeyDown(grid, Keys.Delete);
			Assert.Equal(new[] { alder }, deleted);
			Assert.Equal(3, table.Rows.Count);

			cancel = false;
			KeyDown(grid, Keys.Delete);
			// Alder is gone, Birch moves up to grid row 1, and no row stays selected.
			Assert.Equal(new[] { "Cedar", "Birch" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Customer"]));
			Assert.Equal(2, grid.Rows.Count);
			Assert.Equal(0, grid.Selected.Rows.Count);
			Assert.Equal("Birch", ((TextUIElement)CellElement(grid, 1, "Customer").GetDescendant(typeof(TextUIElement))).Text);
		}

		[Fact]
		public void RowSelectorClickSelectsTheRow()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridRow row = grid.Rows[1];

			grid.Click(Center(Find<RowSelectorUIElementBase>(grid, e => e.Row == row)));

			Assert.Equal(new[] { row }, new System.Collections.Generic.List<UltraGridRow>(System.Linq.Enumerable.Cast<UltraGridRow>(grid.Selected.Rows)));
			Assert.Same(row, grid.ActiveRow);

			using (Bitmap bitmap = GridDrawTests.Draw(grid))
			{
				Rectangle selected = CellElement(grid, 1, "Customer").Rect;
				Rectangle other = CellElement(grid, 0, "Customer").Rect;
				// A point four pixels inside each cell's right edge is sampled. The selected row
				// shows the highlight colour and the other row the window colour.
				Assert.Equal(SystemColors.Highlight.ToArgb(), bitmap.GetPixel(selected.Right - 4, selected.Y + selected.Height / 2).ToArgb());
				Assert.Equal(SystemColors.Window.ToArgb(), bitmap.GetPixel(other.Right - 4, other.Y + other.Height / 2).ToArgb());
			}
		}

		[Fact]
		public void AClickOnACompressedCardsCaptionExpandsTheCard()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			grid.Rows[1].Description = "Alder's order";
			band.RowLayoutStyle = RowLayoutStyle.CardView;
			// Compressed cards show only their caption until expanded, which is why no Qty cell
			// exists yet.
			band.CardSettings.Style = CardStyle.Compressed;

			CardCaptionUIElement caption = Find<CardCaptionUIElement>(grid, e => e.Row == grid.Rows[1]);
			Assert.Equal("Alder's order", ((TextUIElement)caption.GetDescendant(typeof(TextUIElement))).Text);
			Assert.Null(CellElement(grid, 1, "Qty"));
			Assert.Equal(AccessibleStates.Collapsed, grid.Rows[1].AccessibilityObject.State & AccessibleStates.Collapsed);

			grid.Click(Center(caption));

			Assert.Equal("1", ((TextUIElement)CellElement(grid, 1, "Qty").GetDescendant(typeof(TextUIElement))).Text);
			// Expanding card 1 leaves card 0 compressed.
			Assert.Null(CellElement(grid, 0, "Qty"));
			Assert.Equal(AccessibleStates.Expanded, grid.Rows[1].AccessibilityObject.State & AccessibleStates.Expanded);
		}

		[Fact]
		public void RowSelectorClicksSelectAsSelectTypeRowSaysAndADeleteReportsTheSelectionLeft()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			table.Rows.Add("Oak", 4);
			GridDrawTests.Draw(grid).Dispose();
			Action<int> click = i => grid.Click(Center(Find<RowSelectorUIElementBase>(grid, e => e.Row == grid.Rows[i])));
			Func<int[]> selected = () => grid.Selected.Rows.Cast<UltraGridRow>().Select(row => row.Index).OrderBy(i => i).ToArray();

			// Extended, the default: Ctrl toggles a row, Shift selects the range from the last row clicked without it.
			click(0);
			HoldKeys(Keys.Control, () => click(2));
			Assert.Equal(new[] { 0, 2 }, selected());
			// The click on 2 was the last click without Shift, so Shift-clicking 3 selects 2 to 3.
			// Ctrl on 3 then drops it, and Ctrl on 0 adds it, giving 0 and 2.
			HoldKeys(Keys.Shift, () => click(3));
			Assert.Equal(new[] { 2, 3 }, selected());
			HoldKeys(Keys.Control, () => click(3));
			HoldKeys(Keys.Control, () => click(0));
			Assert.Equal(new[] { 0, 2 }, selected());

			// The item of a selected row goes: BeforeSelectChange lists the rows that stay selected.
			Selected remaining = null;
			grid.BeforeSelectChange += (sender, e) => remaining = e.NewSelections;
			// Table row 0 is Cedar, which was selected. Deleting it leaves Birch as the only
			// selected row.
			table.Rows[0].Delete();
			Assert.Equal(new[] { "Birch" }, remaining.Rows.Cast<UltraGridRow>().Select(row => row.Cells["Customer"].Value));

			// Single: Ctrl selects the row alone.
			grid.DisplayLayout.Bands[0].Override.SelectTypeRow = SelectType.Single;
			// After the delete, row 0 is Alder. In Single mode, Ctrl does not add to the
			// selection, so only that row is selected.
			HoldKeys(Keys.Control, () => click(0));
			Assert.Equal(new[] { 0 }, selected());
		}

		[Fact]
		public void RowSelectorsTemplateButtonEditsTheRowAndOkWritesItsCells()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			// Modeless, so the test keeps running while the template shows.
			UltraGridRowEditTemplate template = new UltraGridRowEditTemplate { DisplayMode = RowEditTemplateDisplayMode.Modeless };
			template.AddColumn("Qty");
			grid.DisplayLayout.Override.RowEditTemplate = template;
			grid.DisplayLayout.Override.RowEditTemplateUIType = RowEditTemplateUIType.RowSelectorImage;
			GridDrawTests.Draw(grid).Dispose();
			object written = null;
			grid.BeforeCellUpdate += (sender, e) => written = e.NewValue;
			UltraGridRow row = grid.Rows[1];
			// Finds a field by its current text, so each lookup uses the value the step before
			// left in it.
			Func<string, Control> control = text => System.Linq.Enumerable.First(System.Linq.Enumerable.Cast<Control>(template.Controls), c => c.Text == text);

			// The edit button is found inside the selector of row 1.
			grid.Click(Center(Find<RowSelectorEditTemplateUIElement>(grid, e => ((RowSelectorUIElementBase)e.Parent).Row == row)));
			Assert.True(template.IsShown);
			Assert.Same(row, grid.ActiveRow);
			Assert.Equal("Qty", control("Qty").Text);

			// While the modeless template shows, the row's cells don't edit in place; a text that doesn't convert keeps it open.
			grid.Click(Center(CellElement(grid, 1, "Customer")));
			Assert.Null(EditBox(grid));
			control("1").Text = "x";
			// "x" does not convert to int, so OK leaves the template open and the table keeps 1.
			template.ParentForm.AcceptButton.PerformClick();
			Assert.True(template.IsShown);
			Assert.Equal(1, table.Rows[1]["Qty"]);

			control("x").Text = "12";
			template.ParentForm.AcceptButton.PerformClick();
			Assert.False(template.IsShown);
			// The handler saw the converted int 12.
			Assert.Equal(12, written);
			Assert.Equal(12, table.Rows[1]["Qty"]);

			grid.Click(Center(Find<RowSelectorEditTemplateUIElement>(grid, e => ((RowSelectorUIElementBase)e.Parent).Row == row)));
			control("12").Text = "40";
			// Cancel drops the 40, and the table keeps 12.
			template.ParentForm.CancelButton.PerformClick();
			Assert.False(template.IsShown);
			Assert.Equal(12, table.Rows[1]["Qty"]);
		}

		[Fact]
		public void TheRowEditTemplatesTabOrderRunsThroughItsFieldsThenOkAndCancel()
		{
			UltraGridRowEditTemplate template = new UltraGridRowEditTemplate();
			template.AddColumn("Customer");
			template.AddColumn("Qty");
			List<Control> order = new List<Control>();

			// GetNextControl with forward true walks the tab order from the start. Controls that
			// are not tab stops are left out of order.
			for (Control control = template.GetNextControl(null, true); null != control; control = template.GetNextControl(control, true))
			{
				if (control.TabStop)
					order.Add(control);
			}

			// The fields, then OK and Cancel, the buttons in the order the template adds them.
			Assert.Equal(new[] { "Customer", "Qty" }, order.Take(2).Select(c => c.Name));
			Assert.Equal(template.Controls.OfType<Button>(), order.Skip(2));
		}

		private static CellUIElement TemplateCell(UltraGrid grid, string key)
		{
			// Returns null where the template add row is not drawn.
			return Find<CellUIElement>(grid, e => e.Row.IsTemplateAddRow && e.Column.Key == key);
		}

		[Fact]
		public void TypingIntoTheTemplateAddRowAddsARowThatIsCommittedWhenLeft()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			BeforeRowInsertEventArgs insert = null;
			grid.BeforeRowInsert += (sender, e) => insert = e;
			// Bottom puts the template row below the data rows.
			grid.DisplayLayout.Override.TemplateAddRowLocation = TemplateAddRowLocation.Bottom;

			// The template row shows below the rows; a click into it and a typed value add an item holding the value.
			Assert.Equal(CellElement(grid, 2, "Customer").Parent.Rect.Bottom, TemplateCell(grid, "Customer").Parent.Rect.Top);
			grid.Click(Center(TemplateCell(grid, "Customer")));
			EditBox(grid).SelectedText = "Dogwood";
			KeyDown(EditBox(grid), Keys.Enter);

			Assert.Same(grid.DisplayLayout.Bands[0], insert.Band);
			Assert.Null(insert.ParentRow);
			UltraGridRow added = grid.ActiveRow;
			Assert.True(added.IsAddRow);
			// The added row follows the three existing rows.
			Assert.Equal(3, added.Index);
			Assert.Equal("Dogwood", ((TextUIElement)CellElement(grid, 3, "Customer").GetDescendant(typeof(TextUIElement))).Text);
			// The table still has three rows: the new item is pending until the row is left.
			Assert.Equal(3, table.Rows.Count);
			// The template row moves down below the added row.
			Assert.Equal(CellElement(grid, 3, "Customer").Parent.Rect.Bottom, TemplateCell(grid, "Customer").Parent.Rect.Top);

			// Leaving the row commits the item to the table.
			grid.Click(Center(CellElement(grid, 0, "Qty")));
			Assert.False(added.IsAddRow);
			Assert.Equal("Dogwood", table.Rows[3]["Customer"]);
		}

		[Fact]
		public void ACanceledInsertOrAListThatCantAddAddsNoRow()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			grid.DisplayLayout.Override.TemplateAddRowLocation = TemplateAddRowLocation.Top;
			grid.BeforeRowInsert += (sender, e) => e.Cancel = true;

			Assert.True(TemplateCell(grid, "Qty").Rect.Bottom <= CellElement(grid, 0, "Qty").Rect.Top);
			grid.Click(Center(TemplateCell(grid, "Qty")));
			EditBox(grid).SelectedText = "4";
			KeyDown(EditBox(grid), Keys.Enter);
			// Cancelled: no row is added, and the editor stays open with the 4 until Escape.
			Assert.Equal(3, grid.Rows.Count);
			Assert.NotNull(EditBox(grid));
			KeyDown(EditBox(grid), Keys.Escape);

			// With AllowNew false on the view, the template row is no longer drawn.
			table.DefaultView.AllowNew = false;
			Assert.Null(TemplateCell(grid, "Qty"));
		}

		/// <summary>The grid of ShownGrid with each order's lines (by customer) in a child band, and the add-new box shown.</summary>
		private static UserGrid LinesGrid(out DataTable lines)
		{
			DataTable orders;
			UserGrid grid = ShownGrid(out orders);
			// Orders moves into a DataSet with a Lines table related to it by Customer. The grid
			// rebinds to Orders, so Lines becomes band 1.
			DataSet set = new DataSet();
			set.Tables.Add(orders);
			lines = set.Tables.Add("Lines");
			lines.Columns.Add("Customer", typeof(string));
			set.Relations.Add("Lines", orders.Columns["Customer"], lines.Columns["Customer"]);
			grid.SetDataBinding(set, "Orders");
			grid.DisplayLayout.AddNewBox.Hidden = false;
			return grid;
		}

		[Fact]
		public void AnAddNewBoxButtonAddsARowToItsBandsActiveRows()
		{
			DataTable lines;
			UserGrid grid = LinesGrid(out lines);
			BeforeRowInsertEventArgs insert = null;
			grid.BeforeRowInsert += (sender, e) => insert = e;

			// With no active order the lines button can't add; once an order is active, it adds a line under it.
			AddNewRowButtonUIElement linesButton = Find<AddNewRowButtonUIElement>(grid, e => e.Text == "Lines");
			// No order is active, so this click raises no BeforeRowInsert.
			grid.Click(Center(linesButton));
			Assert.Null(insert);
			// Clicking Alder's Qty makes row 1 the active order.
			grid.Click(Center(CellElement(grid, 1, "Qty")));
			grid.Click(Center(linesButton));

			UltraGridRow line = grid.ActiveRow;
			Assert.Same(grid.Rows[1], insert.ParentRow);
			Assert.Same(grid.DisplayLayout.Bands[1], insert.Band);
			Assert.Same(line, grid.Rows[1].ChildBands[0].Rows[0]);
			Assert.True(grid.Rows[1].Expanded);
			// The relation fills the new line's Customer from its parent order.
			Assert.Equal("Alder", line.Cells["Customer"].Value);
			Assert.NotNull(Find<RowSelectorUIElementBase>(grid, e => e.Row == line));

			grid.Click(Center(Find<AddNewRowButtonUIElement>(grid, e => e.Text == "Orders")));
			Assert.Equal(4, grid.Rows.Count);
			Assert.Same(grid.Rows[3], grid.ActiveRow);
			// The Orders button adds a fourth top row, and the line added earlier remains the only
			// line.
			Assert.Equal(1, lines.Rows.Count);
		}

		[Fact]
		public void WithAGroupByRowActiveTheGridPaintsAndAChildBandsAddNewButtonAddsNothing()
		{
			DataTable lines;
			UserGrid grid = LinesGrid(out lines);
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			// Grouping by Customer ascending makes Rows[1] the Birch group.
			grid.DisplayLayout.Bands[0].SortedColumns.Add(grid.DisplayLayout.Bands[0].Columns["Customer"], false, true);
			bool inserted = false;
			grid.BeforeRowInsert += (sender, e) => inserted = true;

			// Up from a group's data cell makes its group-by row active.
			GridDrawTests.Draw(grid).Dispose();
			grid.Rows[1].Expanded = true;
			grid.Click(Center(Find<CellUIElement>(grid, e => e.Row.ParentRow == grid.Rows[1])));
			// Up is sent as a key-down message to the cell's edit box.
			GridScrollTests.Send(EditBox(grid), 0x100, (int)Keys.Up, 0);
			Assert.Same(grid.Rows[1], grid.ActiveRow);

			GridDrawTests.Draw(grid).Dispose();
			// A group-by row is active, and the Lines button adds nothing under it.
			grid.Click(Center(Find<AddNewRowButtonUIElement>(grid, e => e.Text == "Lines")));
			Assert.False(inserted);
		}

		[Fact]
		public void PickingAColumnInTheSwapDropDownSwapsTheTwoThroughTheColPosEvents()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			Infragistics.Win.UltraWinGrid.ColumnHeader customer = band.Columns["Customer"].Header;
			band.Override.AllowColSwapping = AllowColSwapping.WithinBand;
			BeforeColPosChangedEventArgs before = null;
			bool cancel = true;
			int after = 0;
			grid.BeforeColPosChanged += (s, e) => { before = e; e.Cancel = cancel; };
			grid.AfterColPosChanged += (s, e) => { after++; Assert.Equal(PosChangedType.Swapped, e.ColumnPosChangedType); };

			// The drop-down lists the other column; picking it goes to BeforeColPosChanged, which cancels first, then lets the swap through.
			Func<ListBox> dropDown = () =>
			{
				GridDrawTests.Draw(grid).Dispose();
				grid.Press(Center(Find<SwapDropDownButtonUIElement>(grid, e => e.Parent.PrimaryContext == customer)));
				// DoEvents lets the drop-down open before the private currentDropDown field is
				// read.
				Application.DoEvents();
				ToolStripDropDown open = (ToolStripDropDown)typeof(DropDownManager).GetField("currentDropDown", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
				return (ListBox)((ToolStripControlHost)open.Items[0]).Control;
			};
			ListBox list = dropDown();
			// The list holds only the other column.
			Assert.Equal(new[] { "Qty" }, list.Items.Cast<ValueListItem>().Select(i => i.DisplayText));
			list.SelectedIndex = 0;
			KeyDown(list, Keys.Enter);
			Assert.Equal(PosChangedType.Swapped, before.ColumnPosChangedType);
			// Cancelled: Customer stays first.
			Assert.Same(customer, band.Columns[0].Header);

			cancel = false;
			list = dropDown();
			list.SelectedIndex = 0;
			KeyDown(list, Keys.Enter);
			// The args name both headers. Qty is now first, and AfterColPosChanged ran once.
			Assert.Equal(new[] { customer, band.Columns["Qty"].Header }, before.ColumnHeaders);
			Assert.Same(band.Columns["Qty"], band.Columns[0]);
			Assert.Equal(1, after);

			// Where fixing is offered in the swap drop-down, its first item fixes the column.
			grid.DisplayLayout.UseFixedHeaders = true;
			band.Override.FixedHeaderIndicator = FixedHeaderIndicator.InSwapDropDown;
			list = dropDown();
			// With fixing offered, the fix item comes ahead of the column list.
			Assert.Equal("SwapDropDownFixHeader", ((ValueListItem)list.Items[0]).DisplayText);
			list.SelectedIndex = 0;
			KeyDown(list, Keys.Enter);
			Assert.True(customer.Fixed);
			Assert.Same(customer, band.OrderedColumnHeaders[0]);
		}

		[Fact]
		public void TheHeaderCheckBoxChecksOrUnchecksTheColumnsCells()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			table.Columns.Add("Paid", typeof(bool));
			table.Rows[1]["Paid"] = true;
			// Rebinding makes the grid pick up the Paid column that was added to the table.
			grid.DataSource = null;
			grid.DataSource = table;
			UltraGridColumn paid = grid.DisplayLayout.Bands[0].Columns["Paid"];

			// The column's setting wins over the band's, which wins over the layout's.
			grid.DisplayLayout.Override.HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Always;
			grid.DisplayLayout.Bands[0].Override.HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Never;
			GridDrawTests.Draw(grid).Dispose();
			Assert.Null(Find<HeaderCheckBoxUIElement>(grid, e => true));
			paid.HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Always;
			GridDrawTests.Draw(grid).Dispose();
			HeaderCheckBoxUIElement box = Find<HeaderCheckBoxUIElement>(grid, e => true);
			// Only Alder's Paid is true and the others are empty, so the box is indeterminate.
			Assert.Equal(CheckState.Indeterminate, box.CheckState);

			// The first click checks every cell and the second unchecks them all.
			grid.Click(Center(box));
			Assert.Equal(new object[] { true, true, true }, table.Rows.Cast<DataRow>().Select(r => r["Paid"]));
			grid.Click(Center(box));
			Assert.Equal(new object[] { false, false, false }, table.Rows.Cast<DataRow>().Select(r => r["Paid"]));
			Assert.Equal(CheckState.Unchecked, box.CheckState);

			// Above the caption, the box makes the headers taller.
			int height = paid.Header.Height;
			paid.HeaderCheckBoxAlignment = HeaderCheckBoxAlignment.Top;
			// Every header in the band takes the new height, Qty's included.
			Assert.Equal(height + 13, paid.Header.Height);
			Assert.Equal(height + 13, grid.DisplayLayout.Bands[0].Columns["Qty"].Header.Height);
		}

		[Fact]
		public void AnOverridesHeaderCheckBoxShowsOnBoolColumnsAlone()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			table.Columns.Add("Paid", typeof(bool));
			grid.DataSource = null;
			grid.DataSource = table;
			grid.DisplayLayout.Override.HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Always;
			GridDrawTests.Draw(grid).Dispose();

			// The layout-wide Always shows a box only on the bool column, Paid.
			HeaderCheckBoxUIElement box = Assert.Single(GridDrawTests.All<HeaderCheckBoxUIElement>(grid));
			Assert.Equal("Paid", ((HeaderBase)box.Parent.PrimaryContext).Column.Key);
		}

		[Fact]
		public void TheHotTrackAppearancesFollowTheMouseOverRowsCellsAndHeaders()
		{
			DataTable table;
			UserGrid grid = ShownGrid(out table);
			UltraGridOverride settings = grid.DisplayLayout.Override;
			settings.HotTrackRowAppearance.BackColor = Color.Yellow;
			settings.HotTrackCellAppearance.BackColor = Color.Red;
			settings.HotTrackRowSelectorAppearance.BackColor = Color.Blue;
			settings.HotTrackHeaderAppearance.BackColor = Color.Lime;
			HeaderUIElement header = Find<HeaderUIElement>(grid, e => "Qty" == e.Header.Caption);
			Func<UIElement, Color> colour = element => GridDrawTests.ColourAt(grid, element);
			Func<int, UIElement> selector = row => Find<RowSelectorUIElement>(grid, e => e.Row == grid.Rows[row]);
			GridDrawTests.Painted(grid);

			// Over row 0's Qty: that cell takes the cell colour, the rest of the row the row
			// colour, and its selector the selector colour. Row 1 stays plain.
			grid.Hover(Center(CellElement(grid, 0, "Qty")));
			GridDrawTests.Painted(grid);
			Assert.Equal(Color.Red.ToArgb(), colour(CellElement(grid, 0, "Qty")).ToArgb());
			Assert.Equal(Color.Yellow.ToArgb(), colour(CellElement(grid, 0, "Customer")).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), colour(selector(0)).ToArgb());
			Assert.Equal(SystemColors.Window.ToArgb(), colour(CellElement(grid, 1, "Customer")).ToArgb());

			// Moving to row 1's Customer moves all three colours to row 1. Row 0 and the header go
			// back to plain.
			grid.Hover(Center(CellElement(grid, 1, "Customer")));
			Assert.Equal(SystemColors.Window.ToArgb(), colour(CellElement(grid, 0, "Qty")).ToArgb());
			Assert.Equal(SystemColors.Control.ToArgb(), colour(selector(0)).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), colour(CellElement(grid, 1, "Customer")).ToArgb());
			Assert.Equal(Color.Yellow.ToArgb(), colour(CellElement(grid, 1, "Qty")).ToArgb());
			Assert.Equal(SystemColors.Control.ToArgb(), colour(header).ToArgb());

			// Over the header, only the header takes its colour, and the cells return to the
			// window colour.
			grid.Hover(Center(header));
			Assert.Equal(Color.Lime.ToArgb(), colour(header).ToArgb());
			Assert.Equal(SystemColors.Window.ToArgb(), colour(CellElement(grid, 1, "Customer")).ToArgb());

			GridDrawTests.Painted(grid);
			// Hover(null) raises a mouse leave, so after the next paint the header is plain again.
			grid.Hover(null);
			GridDrawTests.Painted(grid);
			Assert.Equal(SystemColors.Control.ToArgb(), colour(header).ToArgb());
		}
	}
}
