using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridDrawTests
	{
		/// <summary>A shown grid bound to two orders, the first with two lines, through a relation.</summary>
		private static UltraGrid ShownGrid()
		{
			DataSet data = new DataSet();
			DataTable orders = data.Tables.Add("Orders");
			orders.Columns.Add("Id", typeof(int));
			orders.Columns.Add("Customer", typeof(string));
			orders.Rows.Add(1, "Cedar");
			orders.Rows.Add(2, "Alder");
			DataTable lines = data.Tables.Add("Lines");
			lines.Columns.Add("OrderId", typeof(int));
			lines.Columns.Add("Item", typeof(string));
			lines.Rows.Add(1, "Nails");
			lines.Rows.Add(1, "Glue");
			data.Relations.Add("OrderLines", orders.Columns["Id"], lines.Columns["OrderId"]);

			Form form = new Form { ClientSize = new Size(400, 300) };
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			grid.SetDataBinding(data, "Orders");
			form.Show();
			return grid;
		}

		internal static List<T> All<T>(UIElement element, List<T> found) where T : UIElement
		{
			if (element is T)
				found.Add((T)element);

			foreach (UIElement child in element.ChildElements)
				All(child, found);

			return found;
		}

		internal static List<T> All<T>(UltraGrid grid) where T : UIElement
		{
			return All(grid.DisplayLayout.GetUIElement(true), new List<T>());
		}

		internal static string Text(UIElement element)
		{
			TextUIElement text = All(element, new List<TextUIElement>()).Find(t => true);
			return null == text ? null : text.Text;
		}

		private static Bitmap Draw(UltraGrid grid)
		{
			Bitmap bitmap = new Bitmap(grid.Width, grid.Height);
			grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
			return bitmap;
		}

		/// <summary>The colour the grid draws just inside the element's top right corner.</summary>
		internal static Color ColourAt(UltraGrid grid, UIElement element)
		{
			using (Bitmap bitmap = Draw(grid))
				return bitmap.GetPixel(element.Rect.Right - 3, element.Rect.Top + 3);
		}

		/// <summary>How many pixels of the rectangle are darker than the control colour.</summary>
		private static int DarkPixels(Bitmap bitmap, Rectangle rect)
		{
			int count = 0;

			for (int x = rect.Left + 2; x < rect.Right - 2; x++)
			{
				for (int y = rect.Top + 2; y < rect.Bottom - 2; y++)
				{
					if (bitmap.GetPixel(x, y).GetBrightness() < 0.4f)
						count++;
				}
			}

			return count;
		}

		[Fact]
		public void GridDrawsHeadersCellTextsAndTheActiveRowsSelector()
		{
			UltraGrid grid = ShownGrid();
			grid.ActiveRow = grid.Rows[1];

			List<HeaderUIElement> headers = All<HeaderUIElement>(grid);
			Assert.Equal(new[] { "Id", "Customer" }, headers.ConvertAll(h => Text(h)));

			List<RowUIElement> rows = All<RowUIElement>(grid);
			Assert.Equal(2, rows.Count);
			Assert.True(headers[0].Rect.Bottom <= rows[0].Rect.Top && rows[0].Rect.Bottom <= rows[1].Rect.Top);

			List<CellUIElement> cells = All<CellUIElement>(grid);
			Assert.Equal(new[] { "1", "Cedar", "2", "Alder" }, cells.ConvertAll(c => Text(c)));

			using (Bitmap bitmap = Draw(grid))
			{
				Assert.True(DarkPixels(bitmap, cells[1].Rect) > 5, "the cell's text is drawn");
				Assert.True(DarkPixels(bitmap, headers[1].Rect) > 5, "the header's caption is drawn");

				List<RowSelectorUIElement> selectors = All<RowSelectorUIElement>(grid);
				Assert.Equal(0, DarkPixels(bitmap, selectors[0].Rect));
				Assert.True(DarkPixels(bitmap, selectors[1].Rect) > 5, "the active row's selector shows its arrow");
			}
		}

		[Fact]
		public void RowsWithChildRowsShowAnIndicatorThatExpandsThemUnderTheirOwnHeaders()
		{
			UltraGrid grid = ShownGrid();

			List<ExpansionIndicatorUIElement> indicators = All<ExpansionIndicatorUIElement>(grid);
			Assert.Single(indicators);
			Assert.Same(grid.Rows[0], indicators[0].Row);

			using (Bitmap bitmap = Draw(grid))
				Assert.True(DarkPixels(bitmap, Rectangle.Inflate(indicators[0].Rect, 2, 2)) > 3, "the plus is drawn");

			grid.Rows[0].Expanded = true;

			List<RowUIElement> rows = All<RowUIElement>(grid);
			Assert.Equal(new[] { "Cedar", "Nails", "Glue", "Alder" }, rows.ConvertAll(r => Text(All(r, new List<CellUIElement>())[1])));
			Assert.Equal(new[] { "Id", "Customer", "OrderId", "Item", "Id", "Customer" }, All<HeaderUIElement>(grid).ConvertAll(h => Text(h)));
			Assert.True(rows[1].Rect.Left > rows[0].Rect.Left, "child rows are indented");

			// The override's ExpansionIndicator: Never hides them, Always (a band's own setting wins) gives each row one.
			grid.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
			Assert.Empty(All<ExpansionIndicatorUIElement>(grid));
			grid.DisplayLayout.Bands[1].Override.ExpansionIndicator = ShowExpansionIndicator.Always;
			Assert.Equal(new[] { "Nails", "Glue" }, All<ExpansionIndicatorUIElement>(grid).ConvertAll(i => i.Row.Cells["Item"].Text));
		}

		[Fact]
		public void DottedLinesJoinSiblingRowsThroughTheirIndicatorsUnlessTheConnectorStyleIsNone()
		{
			UltraGrid grid = ShownGrid();
			grid.Rows[0].Expanded = true;

			List<ExpansionIndicatorUIElement> indicators = All<ExpansionIndicatorUIElement>(grid);
			List<SiblingRowConnectorUIElement> connectors = All<SiblingRowConnectorUIElement>(grid);
			Assert.NotEmpty(connectors);

			int x = indicators[0].Rect.Left + indicators[0].Rect.Width / 2;
			Rectangle line = connectors.Find(c => c.ParentRow == grid.Rows[0]).Rect;
			Assert.InRange(x, line.Left, line.Right);
			Assert.True(line.Top >= indicators[0].Rect.Bottom - 1 && line.Bottom <= All<RowUIElement>(grid)[3].Rect.Bottom, "the line runs from the first order down to the second");

			using (Bitmap bitmap = Draw(grid))
			{
				int dots = 0;
				for (int y = line.Top; y < line.Bottom; y++)
					dots += bitmap.GetPixel(x, y) != bitmap.GetPixel(line.Right + 1, y) ? 1 : 0;
				Assert.True(dots > line.Height / 3, "the dotted line is drawn");
			}

			// With the first order scrolled out of view, its line still runs from the top down to the second order.
			grid.FindForm().ClientSize = new Size(400, 100);
			grid.DisplayLayout.RowScrollRegions[0].ScrollPosition = 1;
			List<RowUIElement> shown = All<RowUIElement>(grid);
			Rectangle continued = All<SiblingRowConnectorUIElement>(grid).Find(c => c.ParentRow == grid.Rows[0]).Rect;
			Assert.InRange(x, continued.Left, continued.Right);
			Assert.True(continued.Top <= shown[0].Rect.Top && continued.Bottom >= shown[2].Rect.Top, "the line continues from above");

			grid.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
			Assert.Empty(All<SiblingRowConnectorUIElement>(grid));
		}

		[Fact]
		public void AGridWithoutRowsStillShowsItsHeaders()
		{
			UltraGrid grid = ShownGrid();
			DataSet data = (DataSet)grid.DataSource;
			data.Tables["Lines"].Rows.Clear();
			data.Tables["Orders"].Rows.Clear();

			Assert.Empty(All<RowUIElement>(grid));
			Assert.Equal(new[] { "Id", "Customer" }, All<HeaderUIElement>(grid).ConvertAll(h => Text(h)));
		}

		[Fact]
		public void ACardViewBandShowsItsRowsAsLabelledCardsSideBySide()
		{
			UltraGrid grid = ShownGrid();
			grid.DisplayLayout.Bands[1].RowLayoutStyle = RowLayoutStyle.CardView;
			grid.Rows[0].Expanded = true;

			CardAreaUIElement area = Assert.Single(All<CardAreaUIElement>(grid));
			List<RowUIElement> cards = All(area, new List<RowUIElement>());
			Assert.Equal(new[] { "Nails", "Glue" }, cards.ConvertAll(c => Text(All(c, new List<CellUIElement>())[1])));
			Assert.True(cards[0].Rect.Right < cards[1].Rect.Left && cards[0].Rect.Top == cards[1].Rect.Top, "cards stand side by side");
			Assert.Equal(new[] { "OrderId", "Item" }, All(area, new List<HeaderUIElement>()).GetRange(0, 2).ConvertAll(h => Text(h)));
			Assert.Equal(new[] { "Id", "Customer", "Id", "Customer" }, All<HeaderUIElement>(grid).FindAll(h => h.Rect.Height > 0 && !(h.Parent is CardLabelAreaUIElement)).ConvertAll(h => Text(h)));
		}

		[Fact]
		public void ACardViewBandWithASummaryAndEmptyRowsDrawsItsCardsAboveTheFooter()
		{
			UltraGrid grid = ShownGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			band.Summaries.Add("Count", SummaryType.Count, band.Columns["Id"]);
			grid.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
			band.RowLayoutStyle = RowLayoutStyle.CardView;

			List<RowUIElement> cards = All(Assert.Single(All<CardAreaUIElement>(grid)), new List<RowUIElement>());
			Rectangle footer = Assert.Single(All<SummaryFooterUIElement>(grid)).Rect;
			Assert.Equal(2, cards.Count);
			Assert.All(cards, card => Assert.True(card.Rect.Bottom <= footer.Top));
			Assert.True(footer.Bottom <= All<EmptyRowUIElement>(grid)[0].Rect.Top);
		}

		[Fact]
		public void AGroupHeaderSpansItsColumnsAboveTheirHeaders()
		{
			UltraGrid grid = ShownGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			UltraGridGroup group = band.Groups.Add("Order");
			band.Columns["Customer"].Group = group;
			band.Columns["Id"].Group = group;

			List<HeaderUIElement> headers = All<HeaderUIElement>(grid).GetRange(0, 3);
			Assert.Equal(new[] { "Order", "Id", "Customer" }, headers.ConvertAll(h => Text(h)));
			Assert.Equal(headers[0].Rect.Left, headers[1].Rect.Left);
			Assert.Equal(headers[0].Rect.Right, headers[2].Rect.Right);
			Assert.True(headers[0].Rect.Bottom <= headers[1].Rect.Top && headers[2].Rect.Bottom <= All<RowUIElement>(grid)[0].Rect.Top);
		}

		[Fact]
		public void RowSelectorsShowRowNumbersAndTheErrorIconOfARowInError()
		{
			UltraGrid grid = ShownGrid();
			DataTable orders = ((DataSet)grid.DataSource).Tables["Orders"];
			orders.Rows[1].RowError = "No such customer";
			Assert.Empty(All<DataErrorIconUIElement>(grid));
			Assert.Empty(All<TextUIElement>(All<RowSelectorUIElement>(grid)[0], new List<TextUIElement>()));

			grid.DisplayLayout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.RowIndex;
			grid.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.RowsOnly;
			grid.ActiveRow = grid.Rows[0];

			List<RowSelectorUIElement> selectors = All<RowSelectorUIElement>(grid);
			Assert.Equal(new[] { "1", "2" }, selectors.ConvertAll(s => Text(s)));
			DataErrorIconUIElement icon = All<DataErrorIconUIElement>(grid).Find(e => true);
			Assert.Same(selectors[1], icon.Parent);
			Assert.Single(All<DataErrorIconUIElement>(grid));

			using (Bitmap bitmap = Draw(grid))
			{
				Rectangle number = All(selectors[0], new List<TextUIElement>())[0].Rect;
				Assert.True(DarkPixels(bitmap, Rectangle.Inflate(number, 2, 2)) > 3, "the row number is drawn");
				Assert.True(number.Right < All<CellUIElement>(grid)[0].Rect.Left - 10, "the active row's arrow has room beside the number");

				int red = 0;
				for (int x = icon.Rect.Left; x < icon.Rect.Right; x++)
					for (int y = icon.Rect.Top; y < icon.Rect.Bottom; y++)
						if (bitmap.GetPixel(x, y).R > 150 && bitmap.GetPixel(x, y).G < 100)
							red++;
				Assert.True(red > 10, "the error icon is drawn");
			}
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

		[Fact]
		public void AppearancesShowFromTheColumnOverTheBandsAndLayoutsOverridesAndAChangeRepaints()
		{
			UltraGrid grid = ShownGrid();
			UltraGridLayout layout = grid.DisplayLayout;
			UltraGridBand orders = layout.Bands[0];
			layout.Appearance.BackColor = Color.Navy;
			layout.Override.CellAppearance = layout.Appearances.Add("Shared");
			layout.Appearances["shared"].BackColor = Color.Yellow;
			orders.Override.CellAppearance.BackColor = Color.Lime;
			orders.Columns["Customer"].CellAppearance.BackColor = Color.Red;
			grid.Rows[0].Expanded = true;
			Func<string, Color> cellColour = key => ColourAt(grid, All<CellUIElement>(grid).Find(c => key == c.Column.Key));

			Assert.Equal(Color.Lime.ToArgb(), cellColour("Id").ToArgb());
			Assert.Equal(Color.Red.ToArgb(), cellColour("Customer").ToArgb());
			Assert.Equal(Color.Yellow.ToArgb(), cellColour("Item").ToArgb());
			using (Bitmap bitmap = Draw(grid))
				Assert.Equal(Color.Navy.ToArgb(), bitmap.GetPixel(grid.Width / 2, grid.Height - 5).ToArgb());

			bool repainted = false;
			grid.Invalidated += (sender, e) => repainted = true;
			layout.Appearances["Shared"].BackColor = Color.Orange;
			Assert.True(repainted, "a change of a shared appearance repaints");
			Assert.Equal(Color.Orange.ToArgb(), cellColour("Item").ToArgb());
			repainted = false;
			orders.Columns["Customer"].CellAppearance.BackColor = Color.Purple;
			Assert.True(repainted, "a change of a column's appearance repaints");
			Assert.Equal(Color.Purple.ToArgb(), cellColour("Customer").ToArgb());

			int height = All<HeaderUIElement>(grid)[0].Rect.Height;
			repainted = false;
			layout.Appearance.FontData = new FontData { SizeInPoints = 20 };
			Assert.True(repainted, "a change of the layout's font repaints");
			Assert.True(All<HeaderUIElement>(grid)[0].Rect.Height > height, "the headers take the layout's larger font");
		}

		[Fact]
		public void TheActiveCellIsFramedAtTheOverridesThicknessInTheActiveCellAppearancesBorderColour()
		{
			UltraGrid grid = ShownGrid();
			Func<string, int> redPixels = key =>
			{
				Rectangle rect = All<CellUIElement>(grid).Find(c => grid.Rows[0] == c.Row && key == c.Column.Key).Rect;
				int red = 0;

				using (Bitmap bitmap = Draw(grid))
					for (int x = rect.Left; x < rect.Right; x++)
						for (int y = rect.Top; y < rect.Bottom; y++)
							red += Color.Red.ToArgb() == bitmap.GetPixel(x, y).ToArgb() ? 1 : 0;

				return red;
			};

			grid.DisplayLayout.Override.ActiveCellAppearance.BorderColor = Color.Red;
			grid.ActiveCell = grid.Rows[0].Cells["Customer"];
			int thin = redPixels("Customer");
			Assert.True(thin > 40, "a one pixel frame in the border colour");

			grid.DisplayLayout.Bands[0].Override.ActiveCellBorderThickness = 3;
			Assert.True(redPixels("Customer") > 2 * thin, "a three pixel frame");
			Assert.Equal(0, redPixels("Id"));
		}
	}
}
