using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridAccessibilityTests
	{
		/// <summary>A shown form with a 300 x 200 grid bound to rowCount rows of one column.</summary>
		private static Form Shown(int rowCount, out UltraGrid grid)
		{
			DataTable table = new DataTable("Items");
			table.Columns.Add("Name", typeof(string));

			for (int i = 0; i < rowCount; i++)
				table.Rows.Add("Item " + i);

			Form form = new Form();
			grid = new UltraGrid();
			grid.Bounds = new Rectangle(0, 0, 300, 200);
			form.Controls.Add(grid);
			grid.DataSource = table;
			form.Show();
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void GridReachesRowsWhoseRowsNameThemselvesAndNavigateToTheNext()
		{
			UltraGrid grid;

			using (Shown(2, out grid))
			{
				grid.Rows[0].Description = "first";

				AccessibleObject rows = grid.AccessibilityObject.GetChild(0);
				Assert.Equal(AccessibleRole.Table, rows.Role);

				// The band's column headers come first, then the rows.
				Assert.Equal(AccessibleRole.Row, rows.GetChild(0).Role);
				AccessibleObject row = rows.GetChild(1);
				Assert.Same(grid.Rows[0].AccessibilityObject, row);
				Assert.Equal("AccessibleName_Row", row.Name);
				Assert.Equal("first", row.Value);
				Assert.Same(rows, row.Parent);
				Assert.Same(rows.GetChild(2), row.Navigate(AccessibleNavigation.Next));
			}
		}

		[Fact]
		public void TheShownRowScrollbarIsTheLastChildOfTheRows()
		{
			UltraGrid grid;

			using (Shown(50, out grid))
			{
				AccessibleObject rows = grid.AccessibilityObject.GetChild(0);

				Assert.Equal(AccessibleRole.ScrollBar, rows.GetChild(rows.GetChildCount() - 1).Role);
			}
		}
	}
}
