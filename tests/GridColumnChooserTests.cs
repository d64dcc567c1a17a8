using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridColumnChooserTests
	{
		/// <summary>Clicks the check box on the chooser row of the column with the key.</summary>
		private static void ClickCheckBox(ColumnChooserGrid list, string key)
		{
			UltraGridRow row = Enumerable.Range(0, list.Rows.Count).Select(i => list.Rows[i])
				.First(r => ((UltraGridColumnChooser.ColumnBandHolder)r.Cells["Value"].Value).Value is UltraGridColumn c && c.Key == key);
			UIElement cell = list.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowUIElement), row)
				.GetDescendant(typeof(CellUIElement), row.Cells["Visible"].Column);
			Rectangle rect = cell.GetDescendant(typeof(CheckBoxUIElement)).Rect;
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
			list.ControlUIElement.ProcessMouseDown(e);
			list.ControlUIElement.ProcessMouseUp(e);
		}

		[Fact]
		public void ChooserListsTheColumnsAndItsCheckBoxHidesAndShowsPrice()
		{
			DataTable table = new DataTable("Products");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add("apple", 12m);

			Form form = new Form { ClientSize = new Size(500, 300) };
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			UltraGridColumnChooser chooser = new UltraGridColumnChooser { Dock = DockStyle.Right, Width = 150 };
			form.Controls.Add(grid);
			form.Controls.Add(chooser);
			grid.DataSource = table;
			chooser.SourceGrid = grid;
			form.Show();

			ColumnChooserGrid list = chooser.Grid;
			Assert.Equal("Name,Price", string.Join(",", Enumerable.Range(0, list.Rows.Count).Select(i => list.Rows[i].Cells["Value"].Value.ToString())));

			UltraGridColumn price = grid.DisplayLayout.Bands[0].Columns["Price"];
			ClickCheckBox(list, "Price");
			Assert.True(price.Hidden);
			Assert.False(grid.DisplayLayout.Bands[0].Columns["Name"].Hidden);

			ClickCheckBox(list, "Price");
			Assert.False(price.Hidden);
			form.Dispose();
		}
	}
}
