/*
 * Tests of UltraGrid summaries: sums and averages, external values, formulas through a calc
 * manager, group-by rows, footer placement and the summary dialog. Each test builds its grid with
 * MakeGrid, which binds three priced rows to a grid docked on a fresh form, and disposes that form
 * at the end. MakeCalcGrid adds a calc manager and a Total sum on top of that grid. FooterTexts
 * reads what the footer shows, using the element search helpers of GridDrawTests.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridSummaryTests
	{
		/// <summary>
		/// Prices are 2, 7 and 3, so a sum is 12 and an average 4 until a test changes them.
		/// </summary>
		private static UltraGrid MakeGrid(Form form)
		{
			DataTable table = new DataTable("Products");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add("Pen", 2m);
			table.Rows.Add("Ink", 7m);
			table.Rows.Add("Cap", 3m);
			UltraGrid grid = new UltraGrid { Name = "grid", Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			grid.DataSource = table;
			return grid;
		}

		/// <summary>The grid of MakeGrid computing through the calc manager, with a Total summary summing the prices.</summary>
		private static UltraGrid MakeCalcGrid(Form form, UltraCalcManager manager)
		{
			UltraGrid grid = MakeGrid(form);
			grid.CalcManager = manager;
			grid.DisplayLayout.Bands[0].Summaries.Add("Total", SummaryType.Sum, grid.DisplayLayout.Bands[0].Columns["Price"]);
			return grid;
		}

		/// <summary>The texts the footer's value elements show, left to right, then top to bottom.</summary>
		private static string[] FooterTexts(UltraGrid grid)
		{
			// Single asserts that exactly one footer is drawn.
			SummaryFooterUIElement footer = GridDrawTests.All<SummaryFooterUIElement>(grid).Single();
			List<TextUIElement> texts = new List<TextUIElement>();
			// Values in one column share an X, so they come out in the order they are stacked, top
			// first.
			foreach (SummaryValueUIElement value in GridDrawTests.All<SummaryValueUIElement>(grid).OrderBy(e => e.Rect.X).ThenBy(e => e.Rect.Y))
			{
				// Each value element must lie inside the footer's bounds.
				Assert.True(footer.Rect.Contains(value.Rect));
				// Gathers every text element under this value into texts, in search order.
				GridDrawTests.All(value, texts);
			}

			return texts.Select(t => t.Text).ToArray();
		}

		[Fact]
		public void SumAndAverageFollowCellChangesAndFilters()
		{
			Form form = new Form();
			UltraGrid grid = MakeGrid(form);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			SummarySettings total = band.Summaries.Add("Total", SummaryType.Sum, band.Columns["Price"]);
			total.DisplayFormat = "Sum = {0}";
			band.Summaries.Add("Mean", SummaryType.Average, band.Columns["Price"]);

			// 2 + 7 + 3 = 12, formatted through DisplayFormat; the mean is 12 / 3 = 4.
			Assert.Equal("Sum = 12", grid.Rows.SummaryValues["Total"].SummaryText);
			Assert.Equal(4m, grid.Rows.SummaryValues["Mean"].Value);

			// Ink goes from 7 to 10, giving 2 + 10 + 3 = 15 and a mean of 5.
			grid.Rows[1].Cells["Price"].Value = 10m;
			Assert.Equal(15m, grid.Rows.SummaryValues["Total"].Value);
			Assert.Equal(5m, grid.Rows.SummaryValues["Mean"].Value);

			// A row the filter hides is left out.
			band.ColumnFilters["Price"].FilterConditions.Add(FilterComparisionOperator.LessThan, 10);
			// Price < 10 hides Ink at 10, so 2 + 3 = 5 and the mean is 5 / 2 = 2.5.
			Assert.Equal(5m, grid.Rows.SummaryValues["Total"].Value);
			Assert.Equal(2.5m, grid.Rows.SummaryValues["Mean"].Value);
			form.Dispose();
		}

		[Fact]
		public void FooterBelowTheRowsShowsTheValuesUnderTheirColumnAndFollowsACellChange()
		{
			Form form = new Form { ClientSize = new Size(400, 300) };
			UltraGrid grid = MakeGrid(form);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// The grid is shown and laid out before the summaries are added, so the footer read
			// below is built after they are added.
			form.Show();
			grid.Refresh();
			band.Summaries.Add("Total", SummaryType.Sum, band.Columns["Price"]).DisplayFormat = "Sum = {0}";
			band.Summaries.Add("Mean", SummaryType.Average, band.Columns["Price"]).DisplayFormat = "Avg = {0}";

			// Both summaries sit under Price, so FooterTexts returns them top to bottom in the
			// order they were added.
			Assert.Equal(new[] { "Sum = 12", "Avg = 4" }, FooterTexts(grid));
			SummaryFooterUIElement footer = GridDrawTests.All<SummaryFooterUIElement>(grid).Single();
			// The footer starts right at the bottom edge of the last row.
			Assert.Equal(grid.Rows[2].GetUIElement().Rect.Bottom, footer.Rect.Top);

			// The values sit under the Price cells.
			Rectangle price = grid.Rows[0].GetUIElement().GetDescendant(typeof(CellUIElement), band.Columns["Price"]).Rect;
			Assert.All(GridDrawTests.All<SummaryValueUIElement>(grid), v => Assert.Equal(price.Left, v.Rect.Left));

			grid.Rows[1].Cells["Price"].Value = 10m;
			Assert.Equal(new[] { "Sum = 15", "Avg = 5" }, FooterTexts(grid));

			// The band's footer caption shows above the values.
			band.SummaryFooterCaption = "Totals";
			List<TextUIElement> caption = new List<TextUIElement>();
			GridDrawTests.All(GridDrawTests.All<SummaryFooterCaptionUIElement>(grid).Single(), caption);
			Assert.Equal("Totals", caption.Single().Text);
			form.Dispose();
		}

		[Fact]
		public void ShownFooterTakesTheSummariesOfDataBoundInPlaceOfItsOwn()
		{
			Form form = new Form { ClientSize = new Size(400, 300) };
			UltraGrid grid = MakeGrid(form);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			band.Summaries.Add("Total", SummaryType.Sum, band.Columns["Price"]);
			form.Show();
			Application.DoEvents();

			// Copy keeps the columns and rows; only Pen's price changes, so the new sum is 10 + 7
			// + 3 = 20.
			DataTable other = ((DataTable)grid.DataSource).Copy();
			other.Rows[0]["Price"] = 10m;
			grid.DataSource = other;
			// Drawing the grid rebuilds its elements, so the footer is read for the new data
			// source.
			GridDrawTests.Draw(grid).Dispose();
			// The footer shows the new table's sum, 20, not the old one's 12.
			Assert.Equal(new[] { "20" }, FooterTexts(grid));
			form.Dispose();
		}

		[Fact]
		public void TopFooterShowsAboveTheRowsAndABottomFixedOneStaysAtTheBottomWhileTheRowsScroll()
		{
			Form form = new Form { ClientSize = new Size(400, 200) };
			UltraGrid grid = MakeGrid(form);
			// Twenty more rows make 23 in all, enough to need scrolling in a 200 pixel high form.
			for (int i = 0; i < 20; i++)
				((DataTable)grid.DataSource).Rows.Add("Row" + i, 1m);

			UltraGridBand band = grid.DisplayLayout.Bands[0];
			form.Show();
			band.Summaries.Add("Total", SummaryType.Sum, band.Columns["Price"]).SummaryDisplayArea = SummaryDisplayAreas.Top;
			band.Summaries.Add("Count", SummaryType.Count, band.Columns["Name"]).SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

			// The row area's bottom edge is where a bottom fixed footer has to end.
			int rowsBottom = GridDrawTests.All<RowColRegionIntersectionUIElement>(grid).Single().Rect.Bottom;
			SummaryFooterUIElement[] footers = GridDrawTests.All<SummaryFooterUIElement>(grid).OrderBy(f => f.Rect.Y).ToArray();
			Assert.Equal(2, footers.Length);
			// Sorted by Y, the Top footer comes first and ends where the first row begins.
			Assert.Equal(grid.Rows[0].GetUIElement().Rect.Top, footers[0].Rect.Bottom);
			Assert.Equal(rowsBottom, footers[1].Rect.Bottom);

			grid.ActiveRowScrollRegion.Scroll(RowScrollAction.PageDown);
			// After a page down the first row has no element, so the rows really scrolled.
			Assert.Null(grid.Rows[0].GetUIElement());
			// Only the bottom fixed footer is left; the Top one scrolled away with the first rows.
			SummaryFooterUIElement footer = GridDrawTests.All<SummaryFooterUIElement>(grid).Single();
			Assert.Equal(rowsBottom, footer.Rect.Bottom);
			// The remaining value is the Count of Name over all 23 rows.
			Assert.Equal("23", GridDrawTests.All<SummaryValueUIElement>(grid).Single().SummaryValue.SummaryText);
			form.Dispose();
		}

		[Fact]
		public void ExternalSummaryShowsTheValueItsHandlerSets()
		{
			using (Form form = new Form())
			{
				UltraGrid grid = MakeGrid(form);
				grid.DisplayLayout.Bands[0].Summaries.Add("Budget", SummaryType.External, grid.DisplayLayout.Bands[0].Columns["Price"]).DisplayFormat = "Budget = {0}";
				// The handler sets the value to the row count times 100: 3 rows give 300, and 4
				// rows give 400 once Nib is added.
				grid.ExternalSummaryValue += (s, e) => e.SummaryValue.SetExternalSummaryValue(e.SummaryValue.ParentRows.Count * 100);

				Assert.Equal(300, grid.Rows.SummaryValues["Budget"].Value);
				Assert.Equal(new[] { "Budget = 300" }, FooterTexts(grid));

				((DataTable)grid.DataSource).Rows.Add("Nib", 1m);
				Assert.Equal(new[] { "Budget = 400" }, FooterTexts(grid));
			}
		}

		[Fact]
		public void FormulaSummaryComputesThroughTheCalcManager()
		{
			using (Form form = new Form())
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				UltraGrid grid = MakeCalcGrid(form, manager);
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				// Total is 12 and the median of 2, 7 and 3 is 3, so 12 * 2 + 3 = 27.
				band.Summaries.Add("Twice", SummaryType.Formula, band.Columns["Price"]).Formula = "[Total]*2 + median([Price])";

				Assert.Equal(27m, System.Convert.ToDecimal(grid.Rows.SummaryValues["Twice"].Value));

				// Prices become 12, 7 and 3: 22 * 2 + median 7 = 51.
				grid.Rows[0].Cells["Price"].Value = 12m;
				Assert.Equal(51m, System.Convert.ToDecimal(grid.Rows.SummaryValues["Twice"].Value));

				// A formula naming no column gives the calc error, not a value.
				band.Summaries[1].Formula = "[Nope]*2";
				Assert.StartsWith("#", grid.Rows.SummaryValues["Twice"].SummaryText);
			}
		}

		[Fact]
		public void RowsGroupedByAColumnKeepTheirSummariesFiltersAndFormulas()
		{
			using (Form form = new Form())
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				UltraGrid grid = MakeCalcGrid(form, manager);
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
				// The third argument groups by Name, so the top rows become group-by rows for Cap,
				// Ink and Pen.
				band.SortedColumns.Add(band.Columns["Name"], false, true);
				band.Summaries.Add("Median", SummaryType.Formula, band.Columns["Price"]).Formula = "median([Price])";

				Assert.True(grid.Rows[0].IsGroupByRow);
				// The summaries of the top level still cover every data row: sum 12, median 3.
				Assert.Equal(12m, grid.Rows.SummaryValues["Total"].Value);
				Assert.Equal(3m, System.Convert.ToDecimal(grid.Rows.SummaryValues["Median"].Value));

				// The filter hides the Pen row, and so the group-by row of its group.
				band.ColumnFilters["Price"].FilterConditions.Add(FilterComparisionOperator.GreaterThan, 2);
				// Only the Cap and Ink groups stay visible, and Total drops to 7 + 3 = 10.
				Assert.Equal(new object[] { "Cap", "Ink" }, grid.Rows.Cast<UltraGridGroupByRow>().Where(row => !row.HiddenResolved).Select(row => row.Value));
				Assert.Equal(10m, grid.Rows.SummaryValues["Total"].Value);
			}
		}

		[Fact]
		public void TheSummaryButtonRaisesBeforeSummaryDialogWhoseDialogAddsAndRemovesTheColumnsSummaries()
		{
			using (Form form = new Form())
			{
				UltraGrid grid = MakeGrid(form);
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				band.Summaries.Add("Count", SummaryType.Count, band.Columns["Price"]);
				// The override turns on summary buttons for every column; Name is then limited by
				// its data type.
				grid.DisplayLayout.Override.AllowRowSummaries = AllowRowSummaries.True;
				band.Columns["Name"].AllowRowSummaries = AllowRowSummaries.BasedOnDataType;
				form.Show();

				BeforeSummaryDialogEventArgs raised = null;
				string offered = null;
				grid.BeforeSummaryDialog += (sender, e) =>
				{
					raised = e;
					// Records the checkbox captions the dialog offers, so the test can tell which
					// column's button was clicked.
					offered = string.Join(",", e.SummaryDialog.Controls.OfType<CheckBox>().Select(c => c.Text));
					// Canceling for Name means that dialog never shows, so the band's summaries
					// stay unchanged.
					e.Cancel = e.Column.Key == "Name";
					// The Shown handler acts like a user: it swaps Count for Sum and clicks the
					// button whose caption is SummaryDialogOkCaption.
					e.SummaryDialog.Shown += delegate
					{
						// Count is checked as the band has it; Sum replaces it.
						CheckBox count = e.SummaryDialog.Controls.OfType<CheckBox>().Single(c => c.Text == "Count");
						Assert.True(count.Checked);
						count.Checked = false;
						e.SummaryDialog.Controls.OfType<CheckBox>().Single(c => c.Text == "Sum").Checked = true;
						e.SummaryDialog.Controls.OfType<Button>().Single(c => c.Text == "SummaryDialogOkCaption").PerformClick();
					};
				};

				// Canceled, the dialog doesn't show; with BasedOnDataType a text column offers no Average or Sum.
				List<SummaryButtonUIElement> buttons = GridDrawTests.All<SummaryButtonUIElement>(grid);
				// The first button found is Name's, as the offered list without Average or Sum
				// shows.
				GridEventTests.Click(grid, buttons[0]);
				Assert.Equal("Count,Maximum,Minimum", offered);
				Assert.Equal(new[] { "Count" }, band.Summaries.Cast<SummarySettings>().Select(s => s.Key));

				GridEventTests.Click(grid, buttons[1]);
				Assert.Same(band.Columns["Price"], raised.Column);
				// The dialog removed Count and added a Sum whose key joins the column key and the
				// summary type.
				Assert.Equal(new[] { "PriceSum" }, band.Summaries.Cast<SummarySettings>().Select(s => s.Key));
				// The new Sum shows 2 + 7 + 3 = 12 in the footer.
				Assert.Equal(new[] { "12" }, FooterTexts(grid));
			}
		}
	}
}
