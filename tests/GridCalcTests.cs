/*
 * Binds a grid to a DataTable, attaches an UltraCalcManager and checks that formula columns,
 * summaries and label formulas recompute as cells, sorts, filters, bindings and list rows change.
 * Formulas reach the grid by its Name as //grid, a row by index or by column criteria in
 * parentheses, and a summary by its key. Labels get their formulas through the manager's calc
 * settings. Several tests add a summary after the formulas that read it.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridCalcTests
	{
		/// <summary>
		/// Builds three rows of Price and Qty: (2, 3), (5, 1) and (4, 2). The grid is named "grid"
		/// because formulas reach it as //grid; the manager is assigned after the data source.
		/// </summary>
		private static UltraGrid MakeGrid(Form form, UltraCalcManager manager)
		{
			DataTable table = new DataTable("Lines");
			table.Columns.Add("Price", typeof(decimal));
			table.Columns.Add("Qty", typeof(int));
			table.Rows.Add(2m, 3);
			table.Rows.Add(5m, 1);
			table.Rows.Add(4m, 2);
			UltraGrid grid = new UltraGrid { Name = "grid" };
			form.Controls.Add(grid);
			grid.DataSource = table;
			grid.CalcManager = manager;
			return grid;
		}

		/// <summary>A label on the form whose text the manager computes from the formula.</summary>
		private static Label FormulaLabel(Form form, UltraCalcManager manager, string formula)
		{
			// Naming each label by the current control count keeps the names distinct on one form.
			Label label = new Label { Name = "label" + form.Controls.Count };
			form.Controls.Add(label);
			manager.GetCalcSettings(label).Formula = formula;
			return label;
		}

		[Fact]
		public void FormulaColumnShowsEachRowsProductAndFollowsACellChange()
		{
			using (Form form = new Form())
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				UltraGrid grid = MakeGrid(form, manager);
				UltraGridColumn total = grid.DisplayLayout.Bands[0].Columns.Add("Total");
				total.Formula = "[Price]*[Qty]";

				// The per-row products are 2*3, 5*1 and 4*2.
				Assert.Equal(new[] { "6", "5", "8" }, grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells["Total"].Text).ToArray());

				grid.Rows[1].Cells["Qty"].Value = 4;
				// Qty 4 on the second row gives 5*4 = 20.
				Assert.Equal("20", grid.Rows[1].Cells["Total"].Text);

				// A formula naming no column shows the error, not a value.
				total.Formula = "[Nope]*2";
				Assert.StartsWith("#", grid.Rows[0].Cells["Total"].Text);
			}
		}

		[Fact]
		public void LabelFormulasReadTheGridsSumSummaryAndARowFollowingASortAndOtherDataBound()
		{
			using (Form form = new Form())
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				UltraGrid grid = MakeGrid(form, manager);
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				band.Columns.Add("Total").Formula = "[Price]*2";
				Label label = FormulaLabel(form, manager, "[//grid/PriceSum]"), third = FormulaLabel(form, manager, "[//grid(2)/Qty]");
				// A summary added after the formula that names it.
				band.Summaries.Add("PriceSum", SummaryType.Sum, band.Columns["Price"]);

				// The sum of prices is 2 + 5 + 4 = 11, and becomes 10 + 5 + 4 = 19 after the edit.
				Assert.Equal("11", label.Text);

				grid.Rows[0].Cells["Price"].Value = 10m;
				Assert.Equal("19", label.Text);

				((DataTable)grid.DataSource).DefaultView.Sort = "Qty DESC";
				// Sorting the view by Qty descending orders the rows (10, 3), (4, 2), (5, 1), so
				// index 2 holds Qty 1.
				Assert.Equal("1", third.Text);

				// The grid's own ascending Price sort orders the prices 4, 5, 10, so index 2 is
				// the price-10 row with Qty 3.
				band.Columns["Price"].SortIndicator = SortIndicator.Ascending;
				Assert.Equal("3", third.Text);

				DataTable other = ((DataTable)grid.DataSource).Clone();
				other.Rows.Add(1m, 8);
				// Bound anew on a shown grid whose footer shows the sum, the formula column's cells take the new rows.
				grid.Dock = DockStyle.Fill;
				form.Show();
				grid.Refresh();
				grid.SetDataBinding(other, null);
				// The new table's single row (1, 8) gives a sum of 1 and a Total of 1*2 = 2.
				Assert.Equal("1", label.Text);
				Assert.Equal("2", grid.Rows[0].Cells["Total"].Text);
			}
		}

		[Fact]
		public void AFormulaColumnFindsASummaryAddedAfterItAndWhatReadsTheSummaryFollowsAFilter()
		{
			using (Form form = new Form())
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				UltraGrid grid = MakeGrid(form, manager);
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				band.Columns.Add("Share").Formula = "[Price]*[//grid/PriceSum]";
				Label label = FormulaLabel(form, manager, "[//grid/PriceSum]");
				band.Summaries.Add("PriceSum", SummaryType.Sum, band.Columns["Price"]);
				// Row 0's share is 2 * (2 + 5 + 4) = 22.
				Assert.Equal("22", grid.Rows[0].Cells["Share"].Text);

				// With Price > 3, only prices 5 and 4 count, so the sum is 9 and the second row's
				// share is 5 * 9 = 45; the summary sums only the rows the filter keeps.
				band.ColumnFilters["Price"].FilterConditions.Add(FilterComparisionOperator.GreaterThan, 3m);
				Assert.Equal("9", label.Text);
				Assert.Equal("45", grid.Rows[1].Cells["Share"].Text);

				// A condition's own change filters again too.
				band.ColumnFilters["Price"].FilterConditions[0].CompareValue = 4m;
				// Raising the compare value to 4 leaves only price 5.
				Assert.Equal("5", label.Text);
			}
		}

		[Fact]
		public void LabelFormulaReadingAColumnThatDataBoundAnewLacksShowsAnErrorAndFollowsTheColumnOnceItIsBack()
		{
			using (Form form = new Form())
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				UltraGrid grid = MakeGrid(form, manager);
				Label label = FormulaLabel(form, manager, "[//grid(0)/Qty]");
				grid.DisplayLayout.Bands[0].Columns.Add("Total").Formula = "[Qty]*2";
				DataTable table = (DataTable)grid.DataSource, other = table.Clone();

				// Rebinding to a copy that holds only Price leaves Qty unresolved for both the
				// label and the column formula.
				grid.SetDataBinding(table.DefaultView.ToTable(false, "Price"), null);
				Assert.Equal("#REF!", label.Text);
				Assert.Equal("#REF!", grid.Rows[0].Cells["Total"].Text);

				other.Rows.Add(1m, 7);
				other.Rows.Add(9m, 2);
				// Rebinding to a table that has Qty again restores both; row 0 now holds (1, 7).
				grid.SetDataBinding(other, null);
				Assert.Equal("7", label.Text);

				grid.Rows[0].Cells["Qty"].Value = 5;
				Assert.Equal("5", label.Text);
				// With Qty 5 in row 0, the label shows 5 and Total is 5 * 2 = 10.
				Assert.Equal("10", grid.Rows[0].Cells["Total"].Text);

				// A descending Price sort puts (9, 2) first, so row 0's Qty becomes 2.
				grid.DisplayLayout.Bands[0].Columns["Price"].SortIndicator = SortIndicator.Descending;
				Assert.Equal("2", label.Text);
			}
		}

		[Fact]
		public void LabelFormulasReadATopRowsCellByIndexOrCriteriaAndFindTheRowAgainWhenTheRowsChange()
		{
			using (Form form = new Form())
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				UltraGrid grid = MakeGrid(form, manager);
				// Index 1 is zero-based and names the second row. The criteria pick the row whose
				// Qty is 2, the price-4 row, so 4 * 10 = 40. Index 3 is past the three rows and
				// shows an error.
				Label second = FormulaLabel(form, manager, "[//grid(1)/Price]"), qtyTwo = FormulaLabel(form, manager, "[//grid(Qty=2)/Price]*10"), fourth = FormulaLabel(form, manager, "[//grid(3)/Price]");

				Assert.Equal("5", second.Text);
				Assert.Equal("40", qtyTwo.Text);
				Assert.StartsWith("#", fourth.Text);

				grid.Rows[1].Cells["Price"].Value = 9m;
				Assert.Equal("9", second.Text);

				// The criteria pick another row as the cells change; the index, the row added.
				grid.Rows[2].Cells["Qty"].Value = 7;
				// Once row 2 holds Qty 7 and row 0 holds Qty 2, the match is the price-2 row: 2 *
				// 10 = 20.
				grid.Rows[0].Cells["Qty"].Value = 2;
				Assert.Equal("20", qtyTwo.Text);

				((DataTable)grid.DataSource).Rows.Add(9m, 1);
				// The added row (9, 1) fills index 3.
				Assert.Equal("9", fourth.Text);
			}
		}

		[Fact]
		public void FormulaColumnItsSummaryAndWhatReadsItFollowRowsAddedRemovedAndChangedInTheList()
		{
			using (Form form = new Form())
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				UltraGrid grid = MakeGrid(form, manager);
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				band.Columns.Add("Total").Formula = "[Price]*[Qty]";
				band.Summaries.Add("TotalSum", SummaryType.Sum, band.Columns["Total"]);
				// A formula summary built on another summary: TotalSum + 1000.
				band.Summaries.Add("Plus", SummaryType.Formula, band.Columns["Price"]).Formula = "[TotalSum]+1000";
				Label label = FormulaLabel(form, manager, "[//grid/TotalSum]*2");
				DataTable table = (DataTable)grid.DataSource;

				table.Rows.Add(3m, 3);
				// The added row (3, 3) gets a Total of 9.
				Assert.Equal("9", grid.Rows[3].Cells["Total"].Text);

				table.Rows[2]["Price"] = 7m;
				Assert.Equal("14", grid.Rows[2].Cells["Total"].Text);
				// The totals 6 + 5 + 14 + 9 = 34, doubled to 68.
				Assert.Equal("68", label.Text);

				table.Rows.RemoveAt(0);
				// Removing the first row drops its 6: 5 + 14 + 9 = 28, so Plus is 1028 and the
				// label shows 56.
				Assert.Equal(1028m, System.Convert.ToDecimal(grid.Rows.SummaryValues["Plus"].Value));
				Assert.Equal("56", label.Text);
			}
		}

		[Fact]
		public void FormulaReadsAChildBandSummaryOverEachParentsRowsAndLeavesOutARemovedParent()
		{
			DataSet data = new DataSet();
			DataTable orders = data.Tables.Add("Orders");
			orders.Columns.Add("OrderID", typeof(int));
			DataTable lines = data.Tables.Add("Lines");
			lines.Columns.Add("OrderID", typeof(int));
			lines.Columns.Add("Price", typeof(decimal));
			data.Relations.Add("OrderLines", orders.Columns["OrderID"], lines.Columns["OrderID"]);
			orders.Rows.Add(1);
			orders.Rows.Add(2);
			orders.Rows.Add(3);
			lines.Rows.Add(1, 2m);
			lines.Rows.Add(1, 3m);
			lines.Rows.Add(2, 7m);
			lines.Rows.Add(3, 9m);

			using (Form form = new Form())
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				UltraGrid grid = new UltraGrid { Name = "grid" };
				form.Controls.Add(grid);
				// Binding the DataSet with the member Orders makes Orders band 0 and, through the
				// relation, Lines band 1.
				grid.SetDataBinding(data, "Orders");
				grid.CalcManager = manager;
				UltraGridBand linesBand = grid.DisplayLayout.Bands[1];
				linesBand.Summaries.Add("LineSum", SummaryType.Sum, linesBand.Columns["Price"]);
				// The reference yields one line sum per order (5, 7 and 9), whose median is 7.
				Label label = FormulaLabel(form, manager, "median([//grid/LineSum])");

				Assert.Equal("7", label.Text);

				// Order 2's single line drops to 1, so the sums become 5, 1 and 9, with a median
				// of 5.
				grid.Rows[1].ChildBands[0].Rows[0].Cells["Price"].Value = 1m;
				Assert.Equal("5", label.Text);

				// The removed order's lines go with it (a cascade delete), and its sum leaves the median.
				grid.BeforeRowsDeleted += (s, e) => e.DisplayPromptMsg = false;
				// Turning off the prompt lets the delete run without a dialog; the remaining sums,
				// 5 and 9, give a median of 7.
				grid.Rows[1].Selected = true;
				grid.DeleteSelectedRows();
				Assert.Equal("7", label.Text);
			}
		}
	}
}
