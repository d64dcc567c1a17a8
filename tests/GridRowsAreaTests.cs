using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridRowsAreaTests
	{
		private static List<T> All<T>(UIElement element, List<T> found) where T : UIElement
		{
			if (element is T)
				found.Add((T)element);

			foreach (UIElement child in element.ChildElements)
				All(child, found);

			return found;
		}

		private static List<T> All<T>(UltraGrid grid) where T : UIElement
		{
			return All(grid.DisplayLayout.GetUIElement(true), new List<T>());
		}

		[Fact]
		public void EqualAdjacentCellsShowAsOneMergedCellWhenTheOverrideSaysSo()
		{
			DataTable cities = new DataTable("Cities");
			cities.Columns.Add("Country", typeof(string));
			cities.Columns.Add("City", typeof(string));
			cities.Rows.Add("Norway", "Oslo");
			cities.Rows.Add("Norway", "Oslo");
			cities.Rows.Add("Italy", "Rome");

			Form form = new Form { ClientSize = new Size(400, 300) };
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			grid.DataSource = cities;
			grid.DisplayLayout.Override.MergedCellStyle = MergedCellStyle.Always;
			grid.DisplayLayout.Bands[0].Columns["City"].MergedCellStyle = MergedCellStyle.Never;
			form.Show();

			List<MergedCellUIElement> merged = All<MergedCellUIElement>(grid);
			List<RowUIElement> rows = All<RowUIElement>(grid);
			Assert.Single(merged);
			Assert.Equal("Norway", All(merged[0], new List<TextUIElement>())[0].Text);
			Assert.Equal(rows[0].Rect.Top, merged[0].Rect.Top);
			Assert.Equal(rows[1].Rect.Bottom, merged[0].Rect.Bottom);

			grid.DisplayLayout.Override.MergedCellStyle = MergedCellStyle.Never;
			Assert.Empty(All<MergedCellUIElement>(grid));
			form.Close();
		}
	}
}
