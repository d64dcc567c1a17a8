/*
 * Binds a two-row table to a grid in a form and checks that empty rows appear only after
 * ShowEmptyRows is turned on, and then stack downward from the bottom edge of the last data row.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridEmptyRowsTests
	{
		[Fact]
		public void ShowEmptyRowsFillsTheSpaceBelowTheLastRow()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Customer", typeof(string));
			table.Rows.Add("Cedar");
			table.Rows.Add("Alder");

			Form form = new Form { ClientSize = new Size(400, 300) };
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			grid.DataSource = table;
			form.Show();

			// Before the setting changes, the grid draws no empty-row elements at all.
			Assert.Empty(GridDrawTests.All<EmptyRowUIElement>(grid));

			grid.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
			List<EmptyRowUIElement> empty = GridDrawTests.All<EmptyRowUIElement>(grid);
			// Rows[1] is the last of the two data rows, so its bottom edge is where the filler
			// rows must begin.
			Rectangle last = grid.Rows[1].GetUIElement().Rect;

			Assert.True(empty.Count > 2);
			Assert.All(empty, e => Assert.True(e.Rect.Top >= last.Bottom));
			Assert.Equal(last.Bottom, empty[0].Rect.Top);
			form.Dispose();
		}
	}
}
