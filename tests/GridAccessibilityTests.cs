using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridAccessibilityTests
	{
		[Fact]
		public void GridReachesRowsWhoseRowsNameThemselvesAndNavigateToTheNext()
		{
			DataTable table = new DataTable("Items");
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add("a");
			table.Rows.Add("b");

			using (Form form = new Form())
			{
				UltraGrid grid = new UltraGrid();
				grid.Bounds = new Rectangle(0, 0, 300, 200);
				form.Controls.Add(grid);
				grid.DataSource = table;
				form.Show();
				Application.DoEvents();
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
	}
}
