using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridFilterTests
	{
		/// <summary>A grid on a form, bound to a table of five products (one with no name).</summary>
		private static UltraGrid BoundGrid()
		{
			DataTable table = new DataTable("Products");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add("apple", 12m);
			table.Rows.Add("pear", 2m);
			table.Rows.Add("avocado", 5m);
			table.Rows.Add("Apricot", 30m);
			table.Rows.Add(DBNull.Value, 7m);

			Form form = new Form();
			form.ClientSize = new System.Drawing.Size(400, 300);
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			grid.DataSource = table;
			return grid;
		}

		private static string Shown(UltraGrid grid)
		{
			return string.Join(",", Enumerable.Range(0, grid.Rows.Count).Select(i => grid.Rows[i])
				.Where(r => !r.HiddenResolved).Select(r => r.Cells["Price"].Value.ToString()));
		}

		/// <summary>The number of row elements the grid shows.</summary>
		private static int Drawn(UIElement element)
		{
			int count = element is RowUIElement ? 1 : 0;
			foreach (UIElement child in element.ChildElements)
				count += Drawn(child);

			return count;
		}

		[Fact]
		public void PriceConditionsHideRowsAndOrShowsThemAgain()
		{
			UltraGrid grid = BoundGrid();
			int before = 0, after = 0;
			grid.BeforeRowFilterChanged += (s, e) => before++;
			grid.AfterRowFilterChanged += (s, e) => after++;
			ColumnFilter price = grid.DisplayLayout.Bands[0].ColumnFilters["Price"];

			grid.FindForm().Show();
			price.FilterConditions.Add(FilterComparisionOperator.GreaterThan, 10);
			Assert.Equal("12,30", Shown(grid));
			Assert.Equal(2, Drawn(grid.DisplayLayout.GetUIElement(true)));

			price.LogicalOperator = FilterLogicalOperator.Or;
			price.FilterConditions.Add(FilterComparisionOperator.Equals, 2);
			Assert.Equal("12,2,30", Shown(grid));
			Assert.Equal(3, before);
			Assert.Equal(3, after);

			// A handler that cancels keeps the filter as it was.
			grid.BeforeRowFilterChanged += (s, e) => e.Cancel = true;
			price.FilterConditions.Clear();
			Assert.Equal("12,2,30", Shown(grid));
			Assert.Equal(3, after);
		}

		[Fact]
		public void TheFilterDropDownListsTheValuesInTheColumnsSortOrder()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn price = grid.DisplayLayout.Bands[0].Columns["Price"];
			price.AllowRowFiltering = DefaultableBoolean.True;
			string items = null;
			grid.BeforeRowFilterDropDown += (s, e) => { items = string.Join(",", e.ValueList.ValueListItems.Skip(1).Select(i => i.DisplayText)); e.Cancel = true; };
			grid.FindForm().Show();

			UIElement button = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(FilterDropDownButtonUIElement));
			grid.ControlUIElement.ProcessMouseDown(new MouseEventArgs(MouseButtons.Left, 1, button.Rect.X + button.Rect.Width / 2, button.Rect.Y + button.Rect.Height / 2, 0));
			Assert.Equal("2,5,7,12,30", items);
		}

		[Fact]
		public void LikeMatchBlanksAndErrorsSelectTheirRows()
		{
			UltraGrid grid = BoundGrid();
			FilterConditionsCollection name = grid.DisplayLayout.Bands[0].ColumnFilters["Name"].FilterConditions;

			name.Add(FilterComparisionOperator.Like, "a*");
			Assert.Equal("12,5,30", Shown(grid));

			name.Clear();
			name.Add(FilterComparisionOperator.Match, "^(pear|avo)");
			Assert.Equal("2,5", Shown(grid));

			name.Clear();
			name.Add(FilterComparisionOperator.Equals, FilterCondition.BlankCellValue);
			Assert.Equal("7", Shown(grid));

			name.Clear();
			name.Add(FilterComparisionOperator.Equals, DBNullClass.Value);
			Assert.Equal("7", Shown(grid));

			// The errors operand keeps the rows whose cell has a data error.
			((DataTable)grid.DataSource).Rows[2].SetColumnError("Name", "unknown fruit");
			name.Clear();
			name.Add(new DataErrorFilterCondition(true));
			Assert.Equal("5", Shown(grid));
		}

		[Fact]
		public void ABadPatternIsRefused()
		{
			FilterConditionsCollection name = BoundGrid().DisplayLayout.Bands[0].ColumnFilters["Name"].FilterConditions;

			Assert.Equal("RowFilterPatternException [a", Assert.Throws<ArgumentException>(() => name.Add(FilterComparisionOperator.Like, "[a")).Message);
			Assert.Equal("RowFilterRegexException (a", Assert.Throws<ArgumentException>(() => name.Add(FilterComparisionOperator.Match, "(a")).Message);
			Assert.Equal(0, name.Count);
		}
	}
}
