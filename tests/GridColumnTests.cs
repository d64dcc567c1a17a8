/*
 * Tests single grid columns on a grid bound to a three-product table. They cover how format, null
 * text, value lists and drop-downs turn cell values into text, and how typed text turns back into
 * values. They also check caption, width, hidden state and activation, how sort indicator clicks
 * order rows under column, band and layout settings, and that a column keeps its settings through
 * binary serialization. Each test builds a fresh grid with BoundGrid and reaches columns by key
 * through Column. Quantities reads the Qty column back in row order, so the sort tests can compare
 * orders.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridColumnTests
	{
		/// <summary>A grid on a form, bound to a table of three products.</summary>
		private static UltraGrid BoundGrid()
		{
			// The rows give Qty the values 3, 1 and 10 in row order, so every sort below shows as
			// a change of that order. Kind holds 1 or 2, matching the value list items the tests
			// add.
			DataTable table = new DataTable("Products");
			table.Columns.Add("Name", typeof(string));
			// The DataColumn's caption becomes the column's header caption, which
			// HiddenWidthAndCaptionTakeEffect checks before changing it.
			table.Columns.Add("Price", typeof(decimal)).Caption = "Unit price";
			table.Columns.Add("Qty", typeof(int));
			table.Columns.Add("Kind", typeof(int));
			table.Rows.Add("Pen", 2.5m, 3, 1);
			table.Rows.Add("Ink", 7.25m, 1, 2);
			table.Rows.Add("Cap", 1m, 10, 1);

			// The form is not shown in these tests; the column checks below work on the binding
			// and the column objects rather than on drawn output.
			Form form = new Form();
			UltraGrid grid = new UltraGrid();
			form.Controls.Add(grid);
			grid.DataSource = table;
			return grid;
		}

		private static UltraGridColumn Column(UltraGrid grid, string key)
		{
			// Columns of the root band are looked up by key, and the keys are the DataTable's
			// column names.
			return grid.DisplayLayout.Bands[0].Columns[key];
		}

		[Fact]
		public void FormatAndValueListShapeTheCellText()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn price = Column(grid, "Price");
			UltraGridColumn kind = Column(grid, "Kind");

			// Invariant culture makes "0.00" use a dot whatever the machine's culture, so 2.5
			// shows as "2.50".
			price.Format = "0.00";
			price.FormatInfo = CultureInfo.InvariantCulture;
			ValueList kinds = new ValueList();
			kinds.ValueListItems.Add(1, "Basic");
			kinds.ValueListItems.Add(2, "Premium");
			// The cell shows the text of the item whose data value equals the cell value: row 1's
			// Kind is 2, so it shows "Premium".
			kind.ValueList = kinds;

			Assert.Equal("2.50", price.GetCellText(grid.Rows[0]));
			Assert.Equal("Premium", kind.GetCellText(grid.Rows[1]));

			// Row 2's Price is then set to DBNull in the bound table, and the column shows its
			// NullText for that cell.
			price.NullText = "n/a";
			((DataTable)grid.DataSource).Rows[2]["Price"] = DBNull.Value;
			Assert.Equal("n/a", price.GetCellText(grid.Rows[2]));

			// Plain text skips the editor: the value as it is, format and list aside.
			price.CellDisplayStyle = CellDisplayStyle.PlainText;
			// The expected text comes from ToString in the current culture, so the assertion also
			// holds where the decimal separator is not a dot; Kind shows its raw 2.
			kind.CellDisplayStyle = CellDisplayStyle.PlainText;
			Assert.Equal((2.5m).ToString(), price.GetCellText(grid.Rows[0]));
			Assert.Equal("2", kind.GetCellText(grid.Rows[1]));
		}

		[Fact]
		public void DropDownServesAsValueList()
		{
			UltraGrid grid = BoundGrid();
			// The drop-down's own table maps Id to Label with the same pairs as the ValueList in
			// the previous test.
			DataTable kinds = new DataTable();
			kinds.Columns.Add("Id", typeof(int));
			kinds.Columns.Add("Label", typeof(string));
			kinds.Rows.Add(1, "Basic");
			kinds.Rows.Add(2, "Premium");
			UltraDropDown dropDown = new UltraDropDown();
			// The drop-down goes on the grid's form, reached through grid.Parent.
			grid.Parent.Controls.Add(dropDown);
			dropDown.DataSource = kinds;
			dropDown.ValueMember = "Id";
			dropDown.DisplayMember = "Label";
			UltraGridColumn kind = Column(grid, "Kind");
			string error;

			// An UltraDropDown is assigned where a ValueList was used before; the column maps
			// values through the drop-down's ValueMember and DisplayMember.
			kind.ValueList = dropDown;

			Assert.Equal("Premium", kind.GetCellText(grid.Rows[1]));
			// The lower-case "basic" still converts to 1, so the text match asserted here ignores
			// case.
			Assert.Equal(1, kind.ConvertDisplayTextToDataValue(grid.Rows[1], "basic", out error));
		}

		[Fact]
		public void HiddenWidthAndCaptionTakeEffect()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn price = Column(grid, "Price");

			Assert.Equal("Unit price", price.Header.Caption);
			price.Header.Caption = "Cost";
			price.Width = 80;
			price.Hidden = true;

			Assert.Equal("Cost", price.Header.Caption);
			Assert.Equal(80, price.Width);
			// Two views of hidden are checked: the column's resolved setting, and IsVisible as
			// seen through the ILayoutItem interface.
			Assert.True(price.HiddenResolved);
			Assert.False(((Infragistics.Win.Layout.ILayoutItem)price).IsVisible);
			// A negative width throws instead of being stored.
			Assert.Throws<ArgumentOutOfRangeException>(() => price.Width = -1);
		}

		[Fact]
		public void TypedTextConvertsToTheColumnsType()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn qty = Column(grid, "Qty");
			UltraGridColumn kind = Column(grid, "Kind");
			string error;

			// Text parses to the column's int type, and error stays null on success.
			Assert.Equal(12, qty.ConvertDisplayTextToDataValue(grid.Rows[0], "12", out error));
			Assert.Null(error);

			// Unparsable text gives null and a non-null error message instead of an exception.
			Assert.Null(qty.ConvertDisplayTextToDataValue(grid.Rows[0], "twelve", out error));
			Assert.NotNull(error);

			ValueList kinds = new ValueList();
			kinds.ValueListItems.Add(2, "Premium");
			kind.ValueList = kinds;
			// Row 0's own Kind is 1, yet the result is 2, so the conversion goes by the list
			// item's text and not by the row's current value.
			Assert.Equal(2, kind.ConvertDisplayTextToDataValue(grid.Rows[0], "Premium", out error));
		}

		[Fact]
		public void CellEntersEditModeAsActivationAllows()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn name = Column(grid, "Name");
			UltraGridRow row = grid.Rows[0];

			// With default activation, the Name cell of a bound row can enter edit mode.
			Assert.True(name.CanCellEnterEditMode(row));

			name.CellActivation = Activation.NoEdit;
			Assert.False(name.CanCellEnterEditMode(row));

			// NoEdit and Disabled both refuse edit mode, while ActivateOnly, as asserted below,
			// still reports true.
			name.CellActivation = Activation.Disabled;
			Assert.False(name.CanCellEnterEditMode(row));

			name.CellActivation = Activation.ActivateOnly;
			Assert.True(name.CanCellEnterEditMode(row));
		}

		[Fact]
		public void ClickingTheSortIndicatorSortsAscendingThenDescending()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn qty = Column(grid, "Qty");

			// ClickSortIndicator returns true when the click sorts. The first click sorts
			// ascending, turning Qty's 3, 1, 10 into 1, 3, 10.
			Assert.True(qty.ClickSortIndicator());
			Assert.Equal(SortIndicator.Ascending, qty.SortIndicator);
			Assert.Equal(new[] { 1, 3, 10 }, Quantities(grid));

			// A second click reverses the order to 10, 3, 1.
			qty.ClickSortIndicator();
			Assert.Equal(SortIndicator.Descending, qty.SortIndicator);
			Assert.Equal(new[] { 10, 3, 1 }, Quantities(grid));

			// Outside the designer the cycle goes back to ascending, not to unsorted.
			qty.ClickSortIndicator();
			Assert.Equal(SortIndicator.Ascending, qty.SortIndicator);

			// A click on another column sorts by it alone.
			Column(grid, "Name").ClickSortIndicator();
			// Sorting by Name alone shows as Qty's indicator going back to None and the band
			// holding a single sorted column.
			Assert.Equal(SortIndicator.None, qty.SortIndicator);
			Assert.Equal(1, grid.DisplayLayout.Bands[0].SortedColumns.Count);

			// A column's own comparer decides the order.
			qty.SortComparer = System.Collections.Generic.Comparer<object>.Create((a, b) => Convert.ToInt32(b).CompareTo(Convert.ToInt32(a)));
			qty.ClickSortIndicator();
			Assert.Equal(new[] { 10, 3, 1 }, Quantities(grid));
		}

		[Fact]
		public void BandOverrideWinsOverLayoutOverride()
		{
			UltraGrid grid = BoundGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			UltraGridColumn qty = Column(grid, "Qty");

			// At the layout level a header click only selects, so ClickSortIndicator returns false
			// and nothing is sorted.
			grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
			// The layout's Descending initial direction still applies after the band overrides
			// only the click action below.
			grid.DisplayLayout.Override.InitialSortDirection = SortDirection.Descending;
			Assert.False(qty.ClickSortIndicator());
			Assert.Equal(SortIndicator.None, qty.SortIndicator);

			// The band's SortSingle replaces the layout's Select, and the first click sorts with
			// the layout's Descending direction, giving 10, 3, 1.
			band.Override.HeaderClickAction = HeaderClickAction.SortSingle;
			Assert.True(qty.ClickSortIndicator());
			Assert.Equal(new[] { 10, 3, 1 }, Quantities(grid));
		}

		/// <summary>
		/// Reads Qty of each root row in the rows' current order, casting each cell value to int.
		/// </summary>
		private static int[] Quantities(UltraGrid grid)
		{
			UltraGridColumn qty = Column(grid, "Qty");
			int[] values = new int[grid.Rows.Count];

			for (int i = 0; i < values.Length; i++)
				values[i] = (int)grid.Rows[i].GetCellValue(qty);

			return values;
		}

		[Fact]
		public void SavedColumnKeepsItsChangedProperties()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn price = Column(grid, "Price");
			price.Format = "c";
			price.Width = 77;
			price.Hidden = true;
			price.Header.Caption = "Cost";
			price.CellActivation = Activation.NoEdit;
			price.NullText = "none";
			price.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			price.ValueList = new ValueList();
			((ValueList)price.ValueList).ValueListItems.Add(2.5m, "Cheap");
			price.CellAppearance.BackColor = System.Drawing.Color.Red;
			price.Header.Appearance.ForeColor = System.Drawing.Color.Blue;

			// BinaryFormatter writes the column to memory and reads back a separate column object.
			// Every setting made above is then checked on the copy, including the value list item
			// and both appearances.
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream stream = new MemoryStream();
			formatter.Serialize(stream, price);
			// The stream is rewound so deserialization reads from the start of what was written.
			stream.Position = 0;
			UltraGridColumn copy = (UltraGridColumn)formatter.Deserialize(stream);

			Assert.Equal("Price", copy.Key);
			Assert.Equal("c", copy.Format);
			Assert.Equal(77, copy.Width);
			Assert.True(copy.Hidden);
			Assert.Equal("Cost", copy.Header.Caption);
			Assert.Equal(Activation.NoEdit, copy.CellActivation);
			Assert.Equal("none", copy.NullText);
			Assert.Equal(ButtonDisplayStyle.Always, copy.ButtonDisplayStyle);
			Assert.Equal(2.5m, ((ValueList)copy.ValueList).ValueListItems[0].DataValue);
			Assert.Equal("Cheap", ((ValueList)copy.ValueList).ValueListItems[0].DisplayText);
			Assert.Equal(System.Drawing.Color.Red, copy.CellAppearance.BackColor);
			Assert.Equal(System.Drawing.Color.Blue, copy.Header.Appearance.ForeColor);

			// A column whose one setting is its cells' appearance keeps that too.
			Column(grid, "Name").CellAppearance.BackColor = System.Drawing.Color.Red;
			// The stream variable is replaced inside the call, so Name is written into a fresh,
			// empty stream that is then rewound.
			formatter.Serialize(stream = new MemoryStream(), Column(grid, "Name"));
			stream.Position = 0;
			Assert.Equal(System.Drawing.Color.Red, ((UltraGridColumn)formatter.Deserialize(stream)).CellAppearance.BackColor);
		}
	}
}
