using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridSummaryTests
	{
		[Fact]
		public void SumAndAverageFollowCellChangesAndFilters()
		{
			DataTable table = new DataTable("Products");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add("Pen", 2m);
			table.Rows.Add("Ink", 7m);
			table.Rows.Add("Cap", 3m);
			Form form = new Form();
			UltraGrid grid = new UltraGrid();
			form.Controls.Add(grid);
			grid.DataSource = table;

			UltraGridBand band = grid.DisplayLayout.Bands[0];
			SummarySettings total = band.Summaries.Add("Total", SummaryType.Sum, band.Columns["Price"]);
			total.DisplayFormat = "Sum = {0}";
			band.Summaries.Add("Mean", SummaryType.Average, band.Columns["Price"]);

			Assert.Equal("Sum = 12", grid.Rows.SummaryValues["Total"].SummaryText);
			Assert.Equal(4m, grid.Rows.SummaryValues["Mean"].Value);

			grid.Rows[1].Cells["Price"].Value = 10m;
			Assert.Equal(15m, grid.Rows.SummaryValues["Total"].Value);
			Assert.Equal(5m, grid.Rows.SummaryValues["Mean"].Value);

			// A row the filter hides is left out.
			band.ColumnFilters["Price"].FilterConditions.Add(FilterComparisionOperator.LessThan, 10);
			Assert.Equal(5m, grid.Rows.SummaryValues["Total"].Value);
			Assert.Equal(2.5m, grid.Rows.SummaryValues["Mean"].Value);
		}
	}
}
