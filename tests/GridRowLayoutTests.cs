using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridRowLayoutTests
	{
		/// <summary>A grid on a form, bound to a table of three products.</summary>
		private static UltraGrid BoundGrid()
		{
			DataTable table = new DataTable("Products");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add("Pen", 2m);
			table.Rows.Add("A rather long product name", 7m);
			table.Rows.Add("Cap", 1m);

			Form form = new Form();
			form.Size = new Size(600, 400);
			UltraGrid grid = new UltraGrid();
			grid.Dock = DockStyle.Fill;
			form.Controls.Add(grid);
			grid.DataSource = table;
			return grid;
		}

		[Fact]
		public void AutoResizeFitsTheWidestText()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn name = grid.DisplayLayout.Bands[0].Columns["Name"];
			int widest;
			using (Graphics g = grid.CreateGraphics())
				widest = (int)Math.Ceiling(g.MeasureString("A rather long product name", grid.Font).Width);

			name.Width = 20;
			name.PerformAutoResize();
			Assert.InRange(name.Width, widest, widest + 20);

			grid.Rows[1].Cells["Name"].Value = "Pen";
			name.PerformAutoResize();
			Assert.True(name.Width < widest / 2, name.Width.ToString());
		}
	}
}
