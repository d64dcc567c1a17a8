/*
 * Lays out the columns of a bound four-column product grid through each column's row layout info,
 * either in a column layout or inside groups, then shows the form and checks the cell and header
 * rectangles the grid draws. BoundGrid makes a new form and grid for each test, and Place sets a
 * column's origin and row span with a span of one across. Other tests change origins, spans and
 * weights on a shown grid and repaint, carry row layout info through CopyFrom, Clone and binary
 * serialization, and check the widths PerformAutoResize picks from cell, header, image and summary
 * text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win;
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
			table.Columns.Add("Note", typeof(string));
			table.Columns.Add("Qty", typeof(int));
			table.Rows.Add("Pen", 2m, "blue", 1);
			// The long name in row 1 is the Name column's widest text, which the auto-resize test
			// measures.
			table.Rows.Add("A rather long product name", 7m, null, 2);
			table.Rows.Add("Cap", 1m, null, 3);

			Form form = new Form();
			form.Size = new Size(600, 400);
			UltraGrid grid = new UltraGrid();
			grid.Dock = DockStyle.Fill;
			form.Controls.Add(grid);
			grid.DataSource = table;
			return grid;
		}

		[Fact]
		public void RowLayoutPlacesCellsAndTheirHeadersByOriginAndSpan()
		{
			UltraGrid grid = BoundGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			Place(band.Columns["Name"], 0, 0, 1);
			// Price keeps its default (relative) origin, so it follows Name in Name's row.
			band.Columns["Price"].RowLayoutColumnInfo.SpanX = 1;
			band.Columns["Price"].RowLayoutColumnInfo.SpanY = 1;
			// Note sits in column 2 over rows 0 and 1, beside both Name's row and Qty's.
			Place(band.Columns["Note"], 2, 0, 2);
			Place(band.Columns["Qty"], 0, 1, 1);
			// ColumnLayout makes the grid place columns by the origins and spans set above;
			// showing the form makes it build the elements read below.
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			grid.FindForm().Show();

			List<CellUIElement> cells = GridDrawTests.All<CellUIElement>(grid).FindAll(c => c.Row.Index == 0);
			Rectangle name = cells.Find(c => c.Column.Key == "Name").Rect;
			Rectangle price = cells.Find(c => c.Column.Key == "Price").Rect;
			Rectangle note = cells.Find(c => c.Column.Key == "Note").Rect;

			Assert.Equal(name.Right, price.Left);
			Assert.Equal(name.Top, price.Top);
			// Two lines of cells, each Name's height, so Note, spanning both, is twice as tall and
			// as tall as the whole row.
			Assert.Equal(2 * name.Height, note.Height);
			Assert.Equal(grid.Rows[0].Height, note.Height);
			Assert.Equal(band.Columns["Name"].CellSizeDefault.Height, name.Height);

			// Each header stands over its cell, Note's over both header rows, Qty's below Name's.
			List<HeaderUIElement> headers = GridDrawTests.All<HeaderUIElement>(grid);
			// Header rectangles in the order Name, Price, Note, Qty: over[0] is Name's and over[3]
			// is Qty's.
			Rectangle[] over = Array.ConvertAll(new[] { "Name", "Price", "Note", "Qty" }, key => headers.Find(h => h.Header.Column.Key == key).Rect);
			Assert.All(cells, c => Assert.Equal(c.Rect.Left, headers.Find(h => h.Header.Column == c.Column).Rect.Left));
			Assert.All(cells, c => Assert.Equal(c.Rect.Width, headers.Find(h => h.Header.Column == c.Column).Rect.Width));
			// Price's header starts level with Name's, and Qty's starts where Name's ends, one
			// header row lower.
			Assert.Equal(new[] { over[0].Top, over[0].Bottom }, new[] { over[1].Top, over[3].Top });
			// Note's header runs from the top of Name's to the bottom of Qty's, over both header
			// rows.
			Assert.Equal(new[] { over[0].Top, over[3].Bottom }, new[] { over[2].Top, over[2].Bottom });
			Assert.True(over[3].Bottom <= name.Top);
		}

		[Fact]
		public void GroupLayoutPlacesColumnsInsideTheirGroupsUnderTheGroupHeaders()
		{
			UltraGrid grid = BoundGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			UltraGridGroup item = band.Groups.Add("Item");
			UltraGridGroup amount = band.Groups.Add("Amount");
			foreach (string key in new[] { "Name", "Note", "Price", "Qty" })
			{
				// Every column at column 0, with Name and Price in row 0 and Note and Qty in row
				// 1; both groups then hold a column at (0, 0), so origins count within the group.
				Place(band.Columns[key], 0, "Name" == key || "Price" == key ? 0 : 1, 1);
				band.Columns[key].RowLayoutColumnInfo.ParentGroup = "Name" == key || "Note" == key ? item : amount;
			}
			band.RowLayoutStyle = RowLayoutStyle.GroupLayout;
			grid.FindForm().Show();

			List<CellUIElement> cells = GridDrawTests.All<CellUIElement>(grid).FindAll(c => c.Row.Index == 0);
			List<HeaderUIElement> headers = GridDrawTests.All<HeaderUIElement>(grid);
			Func<string, Rectangle> cell = key => cells.Find(c => c.Column.Key == key).Rect;
			// Headers are matched by the text they draw: group headers by their keys, column
			// headers by the column names.
			Func<string, Rectangle> header = caption => headers.Find(h => GridDrawTests.Text(h) == caption).Rect;

			Assert.Equal(cell("Name").Right, cell("Price").Left);
			Assert.Equal(new[] { cell("Name").Left, cell("Name").Bottom }, new[] { cell("Note").Left, cell("Note").Top });
			foreach (string key in new[] { "Item", "Amount" })
			{
				Rectangle group = header(key);
				foreach (string column in "Item" == key ? new[] { "Name", "Note" } : new[] { "Price", "Qty" })
				{
					// A group header spans its columns' cells, each column header lines up with
					// its cell, and the group header lies above its columns' headers.
					Assert.True(group.Left <= cell(column).Left && cell(column).Right <= group.Right, key + " holds " + column);
					Assert.Equal(cell(column).Left, header(column).Left);
					Assert.True(group.Bottom <= header(column).Top);
				}
			}
			Assert.Equal(header("Price").Left, header("Amount").Left);
		}

		/// <summary>
		/// Puts a column at column x, row y, one cell wide and spanY high; Place(Note, 2, 0, 2)
		/// gives Note column 2 over rows 0 and 1.
		/// </summary>
		private static void Place(UltraGridColumn column, int x, int y, int spanY)
		{
			column.RowLayoutColumnInfo.OriginX = x;
			column.RowLayoutColumnInfo.OriginY = y;
			column.RowLayoutColumnInfo.SpanX = 1;
			column.RowLayoutColumnInfo.SpanY = spanY;
		}

		[Fact]
		public void AnOriginSpanOrWeightSetOnAShownGridShowsOnTheNextPaint()
		{
			UltraGrid grid = BoundGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			foreach (UltraGridColumn column in band.Columns)
				Place(column, column.Index, 0, 1);
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			grid.FindForm().Show();
			// A first paint, so the changes below are checked on a grid already drawn.
			GridDrawTests.Painted(grid);

			// Qty moves under Name, and Note spans both rows.
			band.Columns["Qty"].RowLayoutColumnInfo.OriginX = 0;
			band.Columns["Qty"].RowLayoutColumnInfo.OriginY = 1;
			band.Columns["Note"].RowLayoutColumnInfo.SpanY = 2;
			List<CellUIElement> cells = GridDrawTests.All(GridDrawTests.Painted(grid), new List<CellUIElement>()).FindAll(c => c.Row.Index == 0);
			Func<string, Rectangle> cell = key => cells.Find(c => c.Column.Key == key).Rect;

			Assert.Equal(new[] { cell("Name").Left, cell("Name").Bottom }, new[] { cell("Qty").Left, cell("Qty").Top });
			Assert.Equal(cell("Qty").Bottom, cell("Note").Bottom);

			// Weighted across, Note takes the room Qty left in the first row.
			int width = cell("Note").Width;
			band.Columns["Note"].RowLayoutColumnInfo.WeightX = 1;
			cells = GridDrawTests.All(GridDrawTests.Painted(grid), new List<CellUIElement>()).FindAll(c => c.Row.Index == 0);
			Assert.Equal(width + band.Columns["Qty"].Width, cell("Note").Width);
		}

		[Fact]
		public void AWeightInHeightLeavesRowsAtTheirCellsHeightAndSharesOutOnlyTheRoomBeyond()
		{
			UltraGrid grid = BoundGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			foreach (UltraGridColumn column in band.Columns)
				Place(column, column.Index % 2, column.Index / 2, 1);
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			grid.FindForm().Show();
			int height = grid.Rows[0].Height;
			Func<string, Rectangle> header = key => GridDrawTests.All<HeaderUIElement>(grid).Find(h => h.Header.Column.Key == key).Rect;
			int headerHeight = header("Note").Height;

			band.Columns["Note"].RowLayoutColumnInfo.WeightY = 1;
			// A weight alone adds no height: the row and Note's header keep their sizes, and all
			// three rows are still drawn.
			Assert.Equal(height, grid.Rows[0].Height);
			Assert.Equal(headerHeight, header("Note").Height);
			Assert.Equal(3, GridDrawTests.All(GridDrawTests.Painted(grid), new List<RowUIElement>()).Count);

			// A taller row gives its extra room to the weighted second line of cells.
			grid.Rows[0].Height = height + 20;
			List<CellUIElement> cells = GridDrawTests.All(GridDrawTests.Painted(grid), new List<CellUIElement>()).FindAll(c => c.Row.Index == 0);
			// All 20 extra pixels go to Note's line, so its cell is 20 taller than Name's in the
			// unweighted line.
			Assert.Equal(cells.Find(c => c.Column.Key == "Name").Rect.Height + 20, cells.Find(c => c.Column.Key == "Note").Rect.Height);
		}

		[Fact]
		public void ACopiedOrReadBackRowLayoutStillMovesItsColumnOnAChange()
		{
			// Only source gets the row layout; grid receives it through CopyFrom.
			UltraGrid source = BoundGrid(), grid = BoundGrid();
			foreach (UltraGridColumn column in source.DisplayLayout.Bands[0].Columns)
				Place(column, column.Index % 2, column.Index / 2, 1);
			source.DisplayLayout.Bands[0].RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			grid.DisplayLayout.CopyFrom(source.DisplayLayout, PropertyCategories.All);
			grid.FindForm().Show();
			GridDrawTests.Painted(grid);
			UltraGridColumn qty = grid.DisplayLayout.Bands[0].Columns["Qty"];
			// The cell lambda reads whatever list cells holds when it is called, so each repaint
			// below refills it first.
			List<CellUIElement> cells = null;
			Func<string, Rectangle> cell = key => cells.Find(c => c.Row.Index == 0 && c.Column.Key == key).Rect;

			qty.RowLayoutColumnInfo.WeightX = 1;
			cells = GridDrawTests.All(GridDrawTests.Painted(grid), new List<CellUIElement>());
			Assert.True(cell("Qty").Width > grid.DisplayLayout.Bands[0].Columns["Price"].Width);
			// Moving Qty to column 2 of row 1 puts it right of Price, which sits in column 1 of
			// row 0.
			qty.RowLayoutColumnInfo.OriginX = 2;
			cells = GridDrawTests.All(GridDrawTests.Painted(grid), new List<CellUIElement>());
			Assert.Equal(cell("Price").Right, cell("Qty").Left);

			// A read-back column hears its row layout info's changes.
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream stream = new MemoryStream();
			formatter.Serialize(stream, qty);
			stream.Position = 0;
			UltraGridColumn copy = (UltraGridColumn)formatter.Deserialize(stream);
			int changes = 0;
			copy.SubObjectPropChanged += (s, e) => changes++;
			copy.RowLayoutColumnInfo.OriginX = 0;
			// The info's Column points back to the read-back column, not to qty.
			Assert.Same(copy, copy.RowLayoutColumnInfo.Column);
			// One change to the info raises SubObjectPropChanged exactly once.
			Assert.Equal(1, changes);
		}

		[Fact]
		public void ACopyOfAClonedLayoutKeepsTheColumnsWeights()
		{
			UltraGrid source = BoundGrid(), grid = BoundGrid();
			UltraGridBand band = source.DisplayLayout.Bands[0];
			foreach (string key in new[] { "Name", "Price", "Note" })
				Place(band.Columns[key], band.Columns[key].Index % 2, band.Columns[key].Index / 2, 1);
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			// Qty holds only weights: it follows Note over two cells across and takes the room left beside Price.
			band.Columns["Qty"].RowLayoutColumnInfo.WeightX = 1;
			band.Columns["Qty"].RowLayoutColumnInfo.WeightY = 0.5f;
			// The grid gets a copy of a clone, not of the source layout itself.
			grid.DisplayLayout.CopyFrom(source.DisplayLayout.Clone());
			source.FindForm().Show();
			grid.FindForm().Show();
			Func<UltraGrid, Rectangle> qty = g => GridDrawTests.All<CellUIElement>(g).Find(c => c.Row.Index == 0 && c.Column.Key == "Qty").Rect;

			Assert.True(qty(source).Width > band.Columns["Price"].Width);
			// Equal rectangles on both grids show the weights survived cloning and copying.
			Assert.Equal(qty(source), qty(grid));
			Assert.Equal(0.5f, grid.DisplayLayout.Bands[0].Columns["Qty"].RowLayoutColumnInfo.WeightY);
		}

		[Fact]
		public void AutoResizeFitsTheWidestText()
		{
			UltraGrid grid = BoundGrid();
			UltraGridColumn name = grid.DisplayLayout.Bands[0].Columns["Name"];
			int widest;
			// The widest cell text in the grid's font, rounded up, is the lower bound for the
			// width.
			using (Graphics g = grid.CreateGraphics())
				widest = (int)Math.Ceiling(g.MeasureString("A rather long product name", grid.Font).Width);

			// Made narrow first, so the resize has to widen it.
			name.Width = 20;
			name.PerformAutoResize();
			Assert.InRange(name.Width, widest, widest + 20);

			// Options that leave out the cells size the column by its header alone.
			name.PerformAutoResize(PerformAutoSizeType.VisibleRows, AutoResizeColumnWidthOptions.IncludeHeader | AutoResizeColumnWidthOptions.IncludeSummaryRows);
			// The header text "Name" is far shorter than the long product name, so the width falls
			// under half of it.
			Assert.True(name.Width < widest / 2, name.Width.ToString());

			// Plain text beside an image widens the cell by the cell's height.
			name.CellDisplayStyle = CellDisplayStyle.PlainText;
			name.PerformAutoResize();
			int textOnly = name.Width;
			name.CellAppearance.Image = new Bitmap(16, 16);
			name.PerformAutoResize();
			// A 16 by 16 image adds at least 14 pixels and no more than a row's height.
			Assert.InRange(name.Width - textOnly, 14, grid.Rows[1].Height);

			// With the long name gone, every Name cell is short, so the width falls below half the
			// old widest.
			grid.Rows[1].Cells["Name"].Value = "Pen";
			name.PerformAutoResize();
			Assert.True(name.Width < widest / 2, name.Width.ToString());

			// Over all rows, a summary's text counts too.
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// The Count summary's format begins with the long product name, so its text is wider
			// than any cell now holds.
			band.Summaries.Add("Count", SummaryType.Count, name).DisplayFormat = "A rather long product name {0}";
			name.PerformAutoResize(PerformAutoSizeType.AllRowsInBand, AutoResizeColumnWidthOptions.IncludeCells | AutoResizeColumnWidthOptions.IncludeSummaryRows);
			Assert.InRange(name.Width, widest, widest + 40);
		}
	}
}
