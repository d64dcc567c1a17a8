/*
 * Tests the grid's row filtering on a table of five products. The tests cover conditions added in
 * code, the filter drop-down, the filter row, the custom-filter dialog, and the Like, Match,
 * blank, null and data-error operands. Each test builds its own grid through BoundGrid and shows
 * the form where drawing or mouse input matters. It then reads the visible rows back with Shown,
 * which lists the prices of the rows that are not hidden. Before and after filter-change handlers
 * count or cancel changes, so a test can check how many changes an action raises and that a cancel
 * leaves the filter as it was.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridFilterTests
	{
		/// <summary>A grid on a form, bound to a table of five products (one with no name).</summary>
		private static GridInputTests.UserGrid BoundGrid()
		{
			// Every price is different, so the list of prices from Shown names each visible row
			// exactly. The row with no name gives the blank and null operands one row to find.
			DataTable table = new DataTable("Products");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add("apple", 12m);
			table.Rows.Add("pear", 2m);
			table.Rows.Add("avocado", 5m);
			// Apricot begins with a capital letter. The Like "a*" case below still keeps it, so
			// matching there ignores case and keeps 12, 5 and 30.
			table.Rows.Add("Apricot", 30m);
			table.Rows.Add(DBNull.Value, 7m);

			// The grid sits on a form so that FindForm().Show() can give it a window and a size
			// for laying out its elements.
			Form form = new Form();
			form.ClientSize = new System.Drawing.Size(400, 300);
			GridInputTests.UserGrid grid = new GridInputTests.UserGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			grid.DataSource = table;
			return grid;
		}

		private static string Shown(UltraGrid grid)
		{
			// Walks the top-level rows by index and keeps the ones whose HiddenResolved is false,
			// in grid order. An empty string means every row is hidden. Prices go through
			// ToString, so 12m reads "12".
			return string.Join(",", Enumerable.Range(0, grid.Rows.Count).Select(i => grid.Rows[i])
				.Where(r => !r.HiddenResolved).Select(r => r.Cells["Price"].Value.ToString()));
		}

		[Fact]
		public void PriceConditionsHideRowsAndOrShowsThemAgain()
		{
			UltraGrid grid = BoundGrid();
			// These count every filter change, from whatever source, so the totals below include
			// switching the logical operator.
			int before = 0, after = 0;
			grid.BeforeRowFilterChanged += (s, e) => before++;
			grid.AfterRowFilterChanged += (s, e) => after++;
			ColumnFilter price = grid.DisplayLayout.Bands[0].ColumnFilters["Price"];

			// The form is shown before filtering so that the RowUIElement count below reflects the
			// filtered rows as drawn.
			grid.FindForm().Show();
			// Greater than 10 keeps apple (12) and Apricot (30) and hides the rest.
			price.FilterConditions.Add(FilterComparisionOperator.GreaterThan, 10);
			Assert.Equal("12,30", Shown(grid));
			// Only two row elements exist, so the rows hidden by the filter are not laid out at
			// all.
			Assert.Equal(2, GridDrawTests.All<RowUIElement>(grid).Count);

			// With Or, a row passes if either condition holds. The 12 and 30 pass > 10 and pear's
			// 2 passes = 2, giving 12,2,30. The count of three comes from the first Add, this
			// switch to Or and the second Add.
			price.LogicalOperator = FilterLogicalOperator.Or;
			price.FilterConditions.Add(FilterComparisionOperator.Equals, 2);
			Assert.Equal("12,2,30", Shown(grid));
			Assert.Equal(3, before);
			Assert.Equal(3, after);

			// A handler that cancels keeps the filter as it was.
			grid.BeforeRowFilterChanged += (s, e) => e.Cancel = true;
			// The cancelling handler runs along with the counting one, so Clear is refused. The
			// conditions stay, the same rows show, and no after event is raised.
			price.FilterConditions.Clear();
			Assert.Equal("12,2,30", Shown(grid));
			Assert.Equal(3, after);
		}

		[Fact]
		public void TheFilterDropDownListsTheValuesInTheColumnsSortOrder()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn price = grid.DisplayLayout.Bands[0].Columns["Price"];
			// Turns on the filter drop-down for Price, whose button the mouse press below looks
			// for.
			price.AllowRowFiltering = DefaultableBoolean.True;
			string items = null;
			// The handler copies the list's display texts and cancels, so no drop-down opens.
			// Skip(2) passes over the two entries ahead of the column's values. What follows are
			// the prices sorted as numbers: 2,5,7,12,30, where 7 belongs to the nameless row.
			grid.BeforeRowFilterDropDown += (s, e) => { items = string.Join(",", e.ValueList.ValueListItems.Skip(2).Select(i => i.DisplayText)); e.Cancel = true; };
			grid.FindForm().Show();

			// Takes the first filter button found in the element tree, searching from the layout's
			// main element.
			UIElement button = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(FilterDropDownButtonUIElement));
			// Presses at the button's centre through the control element, as a real mouse down
			// would.
			grid.ControlUIElement.ProcessMouseDown(new MouseEventArgs(MouseButtons.Left, 1, button.Rect.X + button.Rect.Width / 2, button.Rect.Y + button.Rect.Height / 2, 0));
			Assert.Equal("2,5,7,12,30", items);
		}

		[Fact]
		public void TypingIntoTheFilterRowFiltersByTheColumnsOperator()
		{
			GridInputTests.UserGrid grid = BoundGrid();
			// With FilterUIType.FilterRow, grid.Rows.FilterRow holds a row whose cells take typed
			// filter values.
			grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
			// StartsWith on Name is why "ap" below keeps apple and Apricot but not pear or
			// avocado.
			grid.DisplayLayout.Bands[0].Columns["Name"].FilterOperatorDefaultValue = FilterOperatorDefaultValue.StartsWith;
			grid.FindForm().Show();
			UltraGridRow filterRow = grid.Rows.FilterRow;
			// Looks up the filter row's drawn cell for a column key. It runs again on each call,
			// so it always returns the current element.
			Func<string, CellUIElement> filterCell = key => GridInputTests.Find<CellUIElement>(grid, e => e.Row == filterRow && e.Column.Key == key);

			// The filter row shows under the headers, above the first row.
			Assert.Equal(GridInputTests.Find<HeaderUIElement>(grid, e => true).Rect.Bottom, filterCell("Name").Parent.Rect.Top);
			// The filter row's bottom meets the first data row's top, so no row lies between them.
			Assert.Equal(filterCell("Name").Parent.Rect.Bottom, GridInputTests.CellElement(grid, 0, "Name").Parent.Rect.Top);

			// The click puts the filter cell into edit. SelectedText types "ap" into the empty
			// box, and Enter applies it.
			grid.Click(GridInputTests.Center(filterCell("Name")));
			GridInputTests.EditBox(grid).SelectedText = "ap";
			GridInputTests.KeyDown(GridInputTests.EditBox(grid), Keys.Enter);
			Assert.Equal("12,30", Shown(grid));
			Assert.Equal("ap", filterRow.Cells["Name"].Text);

			// Price filters with the default operator, Equals; an emptied cell clears its column's filter.
			grid.Click(GridInputTests.Center(filterCell("Price")));
			// Price = 30 now combines with the Name filter: Apricot is the only row that starts
			// with "ap" and costs 30.
			GridInputTests.EditBox(grid).SelectedText = "30";
			GridInputTests.KeyDown(GridInputTests.EditBox(grid), Keys.Enter);
			Assert.Equal("30", Shown(grid));
			grid.Click(GridInputTests.Center(filterCell("Name")));
			// Text replaces the whole "ap" entry, which leaves the cell empty.
			GridInputTests.EditBox(grid).Text = "";
			GridInputTests.KeyDown(GridInputTests.EditBox(grid), Keys.Enter);
			Assert.Equal(0, grid.DisplayLayout.Bands[0].ColumnFilters["Name"].FilterConditions.Count);

			// Grouped, the filter row shows above the group-by rows, not in each group.
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			// The third argument makes Price a group-by column, so the top rows become group-by
			// rows.
			grid.DisplayLayout.Bands[0].SortedColumns.Add(grid.DisplayLayout.Bands[0].Columns["Price"], false, true);
			Assert.NotNull(grid.Rows.FilterRow);
			// A group inside has no filter row of its own.
			Assert.Null(((UltraGridGroupByRow)grid.Rows[0]).Rows.FilterRow);
		}

		[Fact]
		public void EachValueTypedIntoTheFilterRowRaisesOneBeforeShowingItAndACancelKeepsTheFilter()
		{
			GridInputTests.UserGrid grid = BoundGrid();
			grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
			grid.FindForm().Show();
			string events = "";
			bool cancel = false;
			// NewColumnFilter holds the conditions as they would stand after the change, so the
			// log records each typed value before it applies. Cancel reads the cancel flag at the
			// moment the event fires.
			grid.BeforeRowFilterChanged += (s, e) => { events += "before " + string.Join(",", e.NewColumnFilter.FilterConditions.Cast<FilterCondition>().Select(c => c.CompareValue)) + " "; e.Cancel = cancel; };
			grid.AfterRowFilterChanged += (s, e) => events += "after ";
			// Clicks the Price filter cell, which it looks up anew each time, replaces the cell's
			// text and presses Enter.
			Action<string> type = text =>
			{
				grid.Click(GridInputTests.Center(GridInputTests.Find<CellUIElement>(grid, e => e.Row == grid.Rows.FilterRow && e.Column.Key == "Price")));
				GridInputTests.EditBox(grid).Text = text;
				GridInputTests.KeyDown(GridInputTests.EditBox(grid), Keys.Enter);
			};

			type("30");
			cancel = true;
			// This second entry is refused. The log gets a before for 2 but no after, and the
			// filter on 30 stays, showing only Apricot.
			type("2");

			Assert.Equal("before 30 after before 2 ", events);
			Assert.Equal("30", Shown(grid));
		}

		[Fact]
		public void TheCustomItemRaisesItsEventAndTheDialogsOKSetsTheConditions()
		{
			UltraGrid grid = BoundGrid();
			grid.DisplayLayout.Bands[0].Columns["Price"].AllowRowFiltering = DefaultableBoolean.True;
			BeforeCustomRowFilterDialogEventArgs args = null;
			// This first handler records the args and cancels, so pickCustom can be checked before
			// any dialog shows.
			grid.BeforeCustomRowFilterDialog += (s, e) => { args = e; e.Cancel = true; };
			grid.FindForm().Show();
			Action pickCustom = () =>
			{
				UIElement button = GridInputTests.Find<FilterDropDownButtonUIElement>(grid, e => true);
				grid.ControlUIElement.ProcessMouseDown(new MouseEventArgs(MouseButtons.Left, 1, button.Rect.X + 2, button.Rect.Y + 2, 0));
				// The open drop-down is read from the private static currentDropDown field of
				// DropDownManager. Its first item hosts the ListBox of filter choices.
				ToolStripDropDown dropDown = (ToolStripDropDown)typeof(DropDownManager).GetField("currentDropDown", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
				ListBox list = (ListBox)((ToolStripControlHost)dropDown.Items[0]).Control;
				// Entry 1 is the custom item, and Enter chooses it.
				list.SelectedIndex = 1;
				GridInputTests.KeyDown(list, Keys.Enter);
			};

			// Canceled, the dialog stays closed and the filter as it was.
			pickCustom();
			Assert.Equal("Price", args.Column.Key);
			Assert.Same(grid.Rows, args.Rows);
			Assert.False(args.CustomRowFiltersDialog.Visible);
			// No condition was set, so all five rows show in table order.
			Assert.Equal("12,2,5,30,7", Shown(grid));

			// The user picks an operator and operand a row, adds a row, chooses Or and presses OK, one filter change; a bad pattern keeps the dialog shown.
			bool keptOpen = false;
			// This handler runs after the cancelling one and sets Cancel back to false, so the
			// dialog opens. Its controls are driven from the dialog's Shown event.
			grid.BeforeCustomRowFilterDialog += (s, e) =>
			{
				e.Cancel = false;
				e.CustomRowFiltersDialog.Shown += delegate
				{
					Control.ControlCollection controls = e.CustomRowFiltersDialog.Controls;
					Button ok = controls.OfType<Button>().First(b => b.Text == "CustomRowFiltersDialogOkCaption");
					controls.OfType<Button>().First(b => b.Text == "CustomRowFiltersDialogAddCaption").PerformClick();
					// The controls are collected after Add, so the second row's operand box is
					// included. The code uses combos[0] for the logical operator, combos[1] for
					// the first row's operator, and boxes[0] and boxes[1] for the two operands.
					ComboBox[] combos = controls.OfType<ComboBox>().ToArray();
					TextBox[] boxes = controls.OfType<TextBox>().ToArray();
					combos[0].SelectedItem = FilterLogicalOperator.Or;
					combos[1].SelectedItem = FilterComparisionOperator.Match;
					// "([" is not a valid regular expression, so OK is refused, the dialog stays
					// shown and no condition is set.
					boxes[0].Text = "([";
					ok.PerformClick();
					// The timer puts the check and the second OK after the refused OK has
					// returned. Stop keeps the timer from firing a second time.
					Timer later = new Timer { Interval = 100, Enabled = true };
					later.Tick += delegate
					{
						later.Stop();
						keptOpen = e.CustomRowFiltersDialog.Visible && 0 == grid.DisplayLayout.Bands[0].ColumnFilters["Price"].FilterConditions.Count;
						// The second try sets Price > 10 Or 2. The added row keeps its default
						// operator, and the result 12,2,30 shows that it matches the 2.
						combos[1].SelectedItem = FilterComparisionOperator.GreaterThan;
						boxes[0].Text = "10";
						boxes[1].Text = "2";
						ok.PerformClick();
					};
				};
			};
			// Counting starts only here, so the single change comes from the accepted OK and the
			// refused OK adds none.
			int changes = 0;
			grid.BeforeRowFilterChanged += (s, e) => changes++;
			pickCustom();
			Assert.True(keptOpen);
			Assert.Equal(1, changes);
			Assert.Equal("12,2,30", Shown(grid));
			Assert.Equal(2, grid.DisplayLayout.Bands[0].ColumnFilters["Price"].FilterConditions.Count);
		}

		[Fact]
		public void LikeMatchBlanksAndErrorsSelectTheirRows()
		{
			UltraGrid grid = BoundGrid();
			FilterConditionsCollection name = grid.DisplayLayout.Bands[0].ColumnFilters["Name"].FilterConditions;

			// Like treats * as a wildcard: "a*" keeps apple, avocado and Apricot.
			name.Add(FilterComparisionOperator.Like, "a*");
			Assert.Equal("12,5,30", Shown(grid));

			name.Clear();
			// Match takes a regular expression: ^(pear|avo) keeps pear (2) and avocado (5).
			name.Add(FilterComparisionOperator.Match, "^(pear|avo)");
			Assert.Equal("2,5", Shown(grid));

			name.Clear();
			// BlankCellValue, and DBNullClass.Value below, each pick out only the nameless row,
			// priced 7.
			name.Add(FilterComparisionOperator.Equals, FilterCondition.BlankCellValue);
			Assert.Equal("7", Shown(grid));

			name.Clear();
			name.Add(FilterComparisionOperator.Equals, DBNullClass.Value);
			Assert.Equal("7", Shown(grid));

			// The errors operand keeps the rows whose cell has a data error.
			((DataTable)grid.DataSource).Rows[2].SetColumnError("Name", "unknown fruit");
			name.Clear();
			// true keeps the rows that have an error. The condition sits on Name, where the error
			// was set.
			name.Add(new DataErrorFilterCondition(true));
			Assert.Equal("5", Shown(grid));

			// An unbound column's cells hold null: a substring operator, or one comparing with it, matches none of them.
			name.Clear();
			// The unbound Note column is added here so it can serve as the operand. Every Name is
			// compared with a null Note, and no row passes.
			UltraGridColumn note = grid.DisplayLayout.Bands[0].Columns.Add("Note");
			name.Add(FilterComparisionOperator.StartsWith, note);
			Assert.Equal("", Shown(grid));
			name.Clear();
			grid.DisplayLayout.Bands[0].ColumnFilters["Note"].FilterConditions.Add(FilterComparisionOperator.Contains, "x");
			Assert.Equal("", Shown(grid));
		}

		[Fact]
		public void ABadPatternIsRefused()
		{
			FilterConditionsCollection name = BoundGrid().DisplayLayout.Bands[0].ColumnFilters["Name"].FilterConditions;

			// A bad Like pattern or regular expression throws ArgumentException at Add. The
			// message names the kind of failure followed by the pattern, and neither condition is
			// kept, so the count stays 0.
			Assert.Equal("RowFilterPatternException [a", Assert.Throws<ArgumentException>(() => name.Add(FilterComparisionOperator.Like, "[a")).Message);
			Assert.Equal("RowFilterRegexException (a", Assert.Throws<ArgumentException>(() => name.Add(FilterComparisionOperator.Match, "(a")).Message);
			Assert.Equal(0, name.Count);
		}
	}
}
