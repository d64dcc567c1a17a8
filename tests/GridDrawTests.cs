/*
 * Checks what a shown grid draws, using its UI element tree and the pixels from DrawToBitmap.
 * ShownGrid binds orders and their lines through the OrderLines relation, optionally extended
 * before binding. All collects elements of one type in tree order, and Text takes an element's
 * first text. Draw, ColourAt and DarkPixels read the drawn bitmap. Painted pumps messages after a
 * change, asserts that a Paint happened and returns the element tree it left, so tests can show a
 * change invalidates the grid.
 */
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
		/// <summary>A shown grid bound to two orders, the first with two lines, through a relation; more tables and relations may be added before it binds.</summary>
		private static UltraGrid ShownGrid(Action<DataSet> addData = null)
		{
			DataSet data = new DataSet();
			// Orders are 1 "Cedar" and 2 "Alder". Only order 1 has lines ("Nails", "Glue"), so
			// only the first root row has child rows.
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
			// The hook runs after the base relation exists and before binding, so the binding sees
			// the tables, rows and relations it adds.
			addData?.Invoke(data);

			Form form = new Form { ClientSize = new Size(400, 300) };
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			// Binding to the Orders member makes Orders band 0 and the related Lines band 1.
			grid.SetDataBinding(data, "Orders");
			form.Show();
			return grid;
		}

		/// <summary>
		/// Walks depth first, each element before its children and children in ChildElements order.
		/// The one list is passed down and returned, so callers may start from a list of their own.
		/// The tests rely on this order for rows top to bottom and cells left to right.
		/// </summary>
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
			// Asks the layout for its element with true, while Painted asks with false.
			return All(grid.DisplayLayout.GetUIElement(true), new List<T>());
		}

		internal static string Text(UIElement element)
		{
			// Find with an always-true predicate returns the first TextUIElement in tree order, or
			// null when the element holds none.
			TextUIElement text = All(element, new List<TextUIElement>()).Find(t => true);
			return null == text ? null : text.Text;
		}

		/// <summary>The grid as it draws itself.</summary>
		internal static Bitmap Draw(UltraGrid grid)
		{
			// The caller owns the bitmap and disposes it.
			Bitmap bitmap = new Bitmap(grid.Width, grid.Height);
			grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
			return bitmap;
		}

		/// <summary>The colour the grid draws just inside the element's top right corner.</summary>
		internal static Color ColourAt(UltraGrid grid, UIElement element)
		{
			// The bitmap is disposed after the single pixel, 3 in from the right and top, is read.
			using (Bitmap bitmap = Draw(grid))
				return bitmap.GetPixel(element.Rect.Right - 3, element.Rect.Top + 3);
		}

		/// <summary>How many pixels of the rectangle are darker than the control colour.</summary>
		private static int DarkPixels(Bitmap bitmap, Rectangle rect)
		{
			int count = 0;

			// A 2-pixel margin on every side leaves the rectangle's edges out. A pixel counts when
			// its HSB brightness is under 0.4, so text and glyphs count but light backgrounds do
			// not.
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

		/// <summary>The elements the grid drew at the paint its last change asked for.</summary>
		internal static UIElement Painted(UltraGrid grid)
		{
			// DoEvents lets a pending paint run. If the last change did not invalidate the grid,
			// no Paint is raised and the assertion fails. The handler is removed again so repeated
			// calls don't stack.
			bool painted = false;
			PaintEventHandler handler = (sender, e) => painted = true;
			grid.Paint += handler;
			Application.DoEvents();
			grid.Paint -= handler;
			Assert.True(painted, "the change repaints the grid");
			return grid.DisplayLayout.GetUIElement(false);
		}

		private static List<string> Texts<T>(UIElement element) where T : UIElement
		{
			// Gives the first text of each element of type T, with null where an element has none.
			return All(element, new List<T>()).ConvertAll(e => Text(e));
		}

		[Fact]
		public void GridDrawsHeadersCellTextsAndTheActiveRowsSelector()
		{
			UltraGrid grid = ShownGrid();
			// Row 1 is made active so its selector differs from row 0's.
			grid.ActiveRow = grid.Rows[1];

			List<HeaderUIElement> headers = All<HeaderUIElement>(grid);
			Assert.Equal(new[] { "Id", "Customer" }, headers.ConvertAll(h => Text(h)));

			List<RowUIElement> rows = All<RowUIElement>(grid);
			Assert.Equal(2, rows.Count);
			Assert.True(headers[0].Rect.Bottom <= rows[0].Rect.Top && rows[0].Rect.Bottom <= rows[1].Rect.Top);

			List<CellUIElement> cells = All<CellUIElement>(grid);
			// Cells come row by row, each row's cells left to right.
			Assert.Equal(new[] { "1", "Cedar", "2", "Alder" }, cells.ConvertAll(c => Text(c)));

			using (Bitmap bitmap = Draw(grid))
			{
				Assert.True(DarkPixels(bitmap, cells[1].Rect) > 5, "the cell's text is drawn");
				Assert.True(DarkPixels(bitmap, headers[1].Rect) > 5, "the header's caption is drawn");

				List<RowSelectorUIElement> selectors = All<RowSelectorUIElement>(grid);
				// Row 0's inactive selector draws nothing dark inside the margin, while the active
				// one draws its arrow.
				Assert.Equal(0, DarkPixels(bitmap, selectors[0].Rect));
				Assert.True(DarkPixels(bitmap, selectors[1].Rect) > 5, "the active row's selector shows its arrow");
			}
		}

		[Fact]
		public void RowsWithChildRowsShowAnIndicatorThatExpandsThemUnderTheirOwnHeaders()
		{
			UltraGrid grid = ShownGrid();

			List<ExpansionIndicatorUIElement> indicators = All<ExpansionIndicatorUIElement>(grid);
			// Only Cedar has lines, so only its row gets an indicator.
			Assert.Single(indicators);
			Assert.Same(grid.Rows[0], indicators[0].Row);

			// Inflating by 2 cancels DarkPixels' 2-pixel margin, so the whole indicator rectangle
			// is scanned.
			using (Bitmap bitmap = Draw(grid))
				Assert.True(DarkPixels(bitmap, Rectangle.Inflate(indicators[0].Rect, 2, 2)) > 3, "the plus is drawn");

			grid.Rows[0].Expanded = true;

			List<RowUIElement> rows = All<RowUIElement>(grid);
			// The second cell is Customer for order rows and Item for line rows, so expanding puts
			// Nails and Glue between Cedar and Alder.
			Assert.Equal(new[] { "Cedar", "Nails", "Glue", "Alder" }, rows.ConvertAll(r => Text(All(r, new List<CellUIElement>())[1])));
			// The child rows bring the Lines headers, and Alder, coming after them, gets the
			// Orders headers again.
			Assert.Equal(new[] { "Id", "Customer", "OrderId", "Item", "Id", "Customer" }, All<HeaderUIElement>(grid).ConvertAll(h => Text(h)));
			Assert.True(rows[1].Rect.Left > rows[0].Rect.Left, "child rows are indented");

			// A fixed row shows neither its child rows nor the indicator.
			grid.Rows[0].Fixed = true;
			// A fixed Cedar row drops Nails and Glue from the drawn rows, leaving the two orders.
			Assert.Equal(2, All<RowUIElement>(grid).Count);
			Assert.Empty(All<ExpansionIndicatorUIElement>(grid));
			grid.Rows[0].Fixed = false;

			// The override's ExpansionIndicator: Never hides them, Always (a band's own setting wins) gives each row one.
			grid.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
			// Unfixing comes first, so the override checks start from the expanded state.
			Assert.Empty(All<ExpansionIndicatorUIElement>(grid));
			// With the layout at Never, the Lines band's own Always gives Nails and Glue
			// indicators although they have no child rows, while the orders still show none.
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

			// x is the indicator's horizontal centre, where the first order's connector is
			// expected to run.
			int x = indicators[0].Rect.Left + indicators[0].Rect.Width / 2;
			Rectangle line = connectors.Find(c => c.ParentRow == grid.Rows[0]).Rect;
			Assert.InRange(x, line.Left, line.Right);
			Assert.True(line.Top >= indicators[0].Rect.Bottom - 1 && line.Bottom <= All<RowUIElement>(grid)[3].Rect.Bottom, "the line runs from the first order down to the second");

			using (Bitmap bitmap = Draw(grid))
			{
				int dots = 0;
				// A pixel counts as a dot where it differs from the pixel just right of the
				// connector rectangle. More than a third of the line's height must differ.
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
			// Shown rows are Nails, Glue and Alder, so the line must span from at least the top of
			// the view to Alder's top.
			Assert.True(continued.Top <= shown[0].Rect.Top && continued.Bottom >= shown[2].Rect.Top, "the line continues from above");

			// With RowConnectorStyle None, no connector elements are built at all.
			grid.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
			Assert.Empty(All<SiblingRowConnectorUIElement>(grid));
		}

		[Fact]
		public void TheOverridesHeaderPlacementDecidesWhereBandHeadersShowAndFixedOnTopKeepsThemAtTheTop()
		{
			UltraGrid grid = ShownGrid();
			grid.Rows[0].Expanded = true;
			// The first text of a band header element is its first column caption, so "Id" stands
			// for Orders and "OrderId" for Lines.
			Func<string[]> bandHeaders = () => All<BandHeadersUIElement>(grid).ConvertAll(h => Text(h)).ToArray();

			// By default headers repeat below each break in a band's rows.
			Assert.Equal(new[] { "Id", "OrderId", "Id" }, bandHeaders());
			// With a single child band, no child band indicator headers are built; the
			// two-child-band test below finds two.
			Assert.Empty(All<ChildBandExpansionIndicatorHeaderUIElement>(grid));

			// FixedOnTop: the headers of the bands in view stay at the top of the rows area, the rows scrolling below them.
			grid.DisplayLayout.Override.HeaderPlacement = HeaderPlacement.FixedOnTop;
			// After scrolling by one, Nails shows first. Only the Orders and Lines headers remain,
			// stacked from the rows area's top, with Nails directly below.
			grid.FindForm().ClientSize = new Size(400, 100);
			grid.DisplayLayout.RowScrollRegions[0].ScrollPosition = 1;
			List<BandHeadersUIElement> fixedHeaders = All<BandHeadersUIElement>(grid);
			Assert.Equal(new[] { "Id", "OrderId" }, bandHeaders());
			Assert.Equal(All<RowColRegionIntersectionUIElement>(grid)[0].Rect.Top, fixedHeaders[0].Rect.Top);
			Assert.Equal(fixedHeaders[0].Rect.Bottom, fixedHeaders[1].Rect.Top);
			List<RowUIElement> rows = All<RowUIElement>(grid);
			Assert.Equal("Nails", Text(All(rows[0], new List<CellUIElement>())[1]));
			Assert.Equal(fixedHeaders[1].Rect.Bottom, rows[0].Rect.Top);
		}

		[Fact]
		public void FixedOnBottomKeepsTheBandHeadersAtTheBottomWhileTheRowsScrollAbove()
		{
			UltraGrid grid = ShownGrid();
			grid.Rows[0].Expanded = true;
			grid.DisplayLayout.Override.HeaderPlacement = HeaderPlacement.FixedOnBottom;
			// A 70-pixel client area scrolled by one shows Nails and Glue, with the header stack
			// ending at the rows area's bottom.
			grid.FindForm().ClientSize = new Size(400, 70);
			grid.DisplayLayout.RowScrollRegions[0].ScrollPosition = 1;

			Rectangle area = All<RowColRegionIntersectionUIElement>(grid)[0].Rect;
			List<BandHeadersUIElement> headers = All<BandHeadersUIElement>(grid);
			Assert.Equal(new[] { "Id", "OrderId" }, headers.ConvertAll(h => Text(h)));
			Assert.Equal(new[] { headers[0].Rect.Bottom, area.Bottom }, new[] { headers[1].Rect.Top, headers[1].Rect.Bottom });
			List<RowUIElement> rows = All<RowUIElement>(grid);
			Assert.Equal(new[] { "Nails", "Glue" }, rows.ConvertAll(r => Text(All(r, new List<CellUIElement>())[1])));
			Assert.Equal(area.Top, rows[0].Rect.Top);
			// Glue's resolved clip rectangle ends where the headers begin, so its lower part is
			// clipped instead of drawn under them.
			Assert.Equal(headers[0].Rect.Top, rows[1].GetResolvedClipSelfRect().Bottom);
		}

		[Fact]
		public void TheHorizontalViewShowsAnExpandedRowsChildRowsToItsRightUnderTheirOwnHeaders()
		{
			UltraGrid grid = ShownGrid();
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
			grid.Rows[0].Expanded = true;
			// The rectangles are captured before the collapse below rebuilds the tree.
			List<Rectangle> rows = All(Painted(grid), new List<RowUIElement>()).ConvertAll(r => r.Rect);

			// Cedar's first line stands on its line, right of it, the second below; Alder comes below the lines under its repeated headers.
			Assert.Equal(new[] { "Cedar", "Nails", "Glue", "Alder" }, All<RowUIElement>(grid).ConvertAll(r => Text(All(r, new List<CellUIElement>())[1])));
			Assert.Equal(rows[0].Top, rows[1].Top);
			Assert.True(rows[1].Left >= rows[0].Right, "the child rows stand right of their parent");
			// Glue starts at Nails' left, directly below it.
			Assert.Equal(new[] { rows[1].Left, rows[1].Bottom }, new[] { rows[2].Left, rows[2].Top });
			List<BandHeadersUIElement> headers = All<BandHeadersUIElement>(grid);
			Assert.Equal(new[] { "Id", "OrderId", "Id" }, headers.ConvertAll(h => Text(h)));
			// Each band header ends where the row it heads begins: Orders over Cedar, Lines over
			// Nails, and the repeated Orders over Alder.
			Assert.Equal(new[] { rows[0].Top, rows[1].Top, rows[3].Top }, headers.ConvertAll(h => h.Rect.Bottom));
			Assert.True(headers[1].Rect.Left > rows[0].Right, "the lines' headers stand over their column");
			Assert.Equal(rows[0].Left, rows[3].Left);

			// Collapsing Cedar (the click paints) brings Alder up under it.
			ExpansionIndicatorUIElement indicator = All<ExpansionIndicatorUIElement>(grid)[0];
			// The click lands 4 pixels inside the indicator's corner, and the tree is then read
			// with false, as it stands after the paint.
			GridScrollTests.Click(grid, new Point(indicator.Rect.X + 4, indicator.Rect.Y + 4));
			rows = All(grid.DisplayLayout.GetUIElement(false), new List<RowUIElement>()).ConvertAll(r => r.Rect);
			Assert.Equal(2, rows.Count);
			Assert.Equal(rows[0].Bottom, rows[1].Top);
		}

		[Fact]
		public void TheHorizontalViewLinesARowUpWithItsFirstChildRowAndShowsTheParentsHeadersOverTheFirstRowShown()
		{
			// An extra line "Tape" gives Alder, order 2, a child row too.
			UltraGrid grid = ShownGrid(data => data.Tables["Lines"].Rows.Add(2, "Tape"));
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
			Func<List<RowUIElement>> rows = () => All<RowUIElement>(grid);

			// Alder, below Cedar without headers of its own, lines up with Tape under Tape's headers.
			grid.Rows[1].Expanded = true;
			// Alder and Tape share a top.
			Assert.Equal(rows()[1].Rect.Top, rows()[2].Rect.Top);
			// Alder starts below Cedar by the Lines band's total header height, which leaves room
			// for Tape's headers.
			Assert.Equal(rows()[0].Rect.Bottom + grid.DisplayLayout.Bands[1].GetTotalHeaderHeight(), rows()[1].Rect.Top);

			// Scrolled a row down, Nails shows first: Cedar's headers stay on its line, over Cedar's column.
			grid.Rows[0].Expanded = true;
			grid.FindForm().ClientSize = new Size(400, 100);
			grid.DisplayLayout.RowScrollRegions[0].ScrollPosition = 1;
			Assert.Equal("Nails", rows()[0].Row.Cells["Item"].Text);
			List<BandHeadersUIElement> headers = All<BandHeadersUIElement>(grid);
			// Only the first two header texts are compared, since later rows bring more headers.
			Assert.Equal(new[] { "Id", "OrderId" }, headers.ConvertAll(h => Text(h)).GetRange(0, 2));
			Assert.Equal(new[] { rows()[0].Rect.Top, rows()[0].Rect.Top }, new[] { headers[0].Rect.Bottom, headers[1].Rect.Bottom });
		}

		[Fact]
		public void EachOfARowsTwoChildBandsCollapsesAloneByItsHeadersIndicatorAndAnEmptyOneShowsAPlaceholderRow()
		{
			UltraGrid grid = ShownGrid(data =>
			{
				// Only order 2 has a note, so Cedar's Notes band is empty.
				DataTable notes = data.Tables.Add("Notes");
				notes.Columns.Add("OrderId", typeof(int));
				notes.Columns.Add("Text", typeof(string));
				notes.Rows.Add(2, "Urgent");
				data.Relations.Add("OrderNotes", data.Tables["Orders"].Columns["Id"], notes.Columns["OrderId"]);
			});
			grid.Rows[0].Expanded = true;
			Func<string[]> rowTexts = () => All<RowUIElement>(grid).ConvertAll(r => Text(All(r, new List<CellUIElement>())[1])).ToArray();
			Func<string[]> headerTexts = () => All<HeaderUIElement>(grid).ConvertAll(h => Text(h)).ToArray();
			// Cedar's expansion shows the Lines and the Notes headers before Alder's repeated
			// Orders headers.
			string[] headers = { "Id", "Customer", "OrderId", "Item", "OrderId", "Text", "Id", "Customer" };
			Assert.Equal(headers, headerTexts());
			Assert.Equal(new[] { "Cedar", "Nails", "Glue", "Alder" }, rowTexts());
			// Cedar's empty OrderNotes band shows a placeholder row, the only one while Alder is
			// collapsed.
			Assert.Equal("OrderNotes", Assert.Single(All<PlaceholderRowUIElement>(grid)).PlaceholderRow.Band.Key);

			List<ChildBandExpansionIndicatorHeaderUIElement> indicators = All<ChildBandExpansionIndicatorHeaderUIElement>(grid);
			Assert.Equal(2, indicators.Count);
			// The first indicator header belongs to OrderLines. Its centre is clicked to collapse
			// that band and clicked again to expand it.
			Point linesIndicator = new Point(indicators[0].Rect.X + indicators[0].Rect.Width / 2, indicators[0].Rect.Y + indicators[0].Rect.Height / 2);
			GridScrollTests.Click(grid, linesIndicator);
			Assert.False(grid.Rows[0].ChildBands["OrderLines"].Expanded);
			Assert.True(grid.Rows[0].ChildBands["OrderNotes"].Expanded);
			Assert.Equal(new[] { "Cedar", "Alder" }, rowTexts());
			// With Lines collapsed, two placeholder rows show, and the header texts stay as they
			// were.
			Assert.Equal(2, All<PlaceholderRowUIElement>(grid).Count);
			Assert.Equal(headers, headerTexts());

			GridScrollTests.Click(grid, linesIndicator);
			Assert.Equal(new[] { "Cedar", "Nails", "Glue", "Alder" }, rowTexts());
		}

		[Fact]
		public void AGridWithoutRowsStillShowsItsHeaders()
		{
			UltraGrid grid = ShownGrid();
			DataSet data = (DataSet)grid.DataSource;
			// Lines are cleared first because DataTable.Clear refuses to clear Orders while the
			// relation's foreign key constraint still has child rows in Lines.
			data.Tables["Lines"].Rows.Clear();
			data.Tables["Orders"].Rows.Clear();

			Assert.Empty(All<RowUIElement>(grid));
			Assert.Equal(new[] { "Id", "Customer" }, All<HeaderUIElement>(grid).ConvertAll(h => Text(h)));
		}

		[Fact]
		public void AGridShownBeforeItIsBoundDrawsItsEmptyAreaAndItsRowsOnceBound()
		{
			Form form = new Form { ClientSize = new Size(400, 300) };
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			form.Show();
			// The unbound grid is drawn once, which must not throw, and the bitmap is discarded.
			Draw(grid).Dispose();

			DataTable table = new DataTable("Orders");
			table.Columns.Add("Customer");
			table.Rows.Add("Cedar");
			// A null data member binds the table itself.
			grid.SetDataBinding(table, null);
			Assert.Equal(new[] { "Cedar" }, All<CellUIElement>(grid).ConvertAll(c => Text(c)));
		}

		[Fact]
		public void DataBoundAnewWithOtherColumnsShowsThemAndKeepsTheUnboundColumns()
		{
			UltraGrid grid = ShownGrid(data => data.Tables.Add("Other").Columns.Add("Customer"));
			DataSet data = (DataSet)grid.DataSource;
			data.Tables["Other"].Rows.Add("Birch");
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// An unbound Note column, a sort on Id and a filter on Id are added before rebinding
			// to a table that has no Id column.
			band.Columns.Add("Note");
			band.SortedColumns.Add(band.Columns["Id"], true, true);
			band.ColumnFilters["Id"].FilterConditions.Add(FilterComparisionOperator.GreaterThan, 0);

			grid.SetDataBinding(data, "Other");
			// Band 0 is the same object and takes the new table's name as key. Id is gone, while
			// the unbound Note stays after Customer.
			Assert.Equal("Other", band.Key);
			Assert.Equal(new[] { "Customer", "Note" }, All<HeaderUIElement>(grid).ConvertAll(h => Text(h)));
			Assert.Equal("Birch", Text(All<CellUIElement>(grid)[0]));
			// Drawing after the rebind must not throw, though the sort and filter named the
			// removed Id.
			Draw(grid).Dispose();
		}

		[Fact]
		public void ACardViewBandShowsItsRowsAsLabelledCardsSideBySide()
		{
			UltraGrid grid = ShownGrid();
			// Only the Lines band shows cards, and Orders stays in rows.
			grid.DisplayLayout.Bands[1].RowLayoutStyle = RowLayoutStyle.CardView;
			grid.Rows[0].Expanded = true;

			CardAreaUIElement area = Assert.Single(All<CardAreaUIElement>(grid));
			List<RowUIElement> cards = All(area, new List<RowUIElement>());
			Assert.Equal(new[] { "Nails", "Glue" }, cards.ConvertAll(c => Text(All(c, new List<CellUIElement>())[1])));
			Assert.True(cards[0].Rect.Right < cards[1].Rect.Left && cards[0].Rect.Top == cards[1].Rect.Top, "cards stand side by side");
			Assert.Equal(new[] { "OrderId", "Item" }, All(area, new List<HeaderUIElement>()).GetRange(0, 2).ConvertAll(h => Text(h)));
			// Headers with height outside card label areas are the Orders headers above Cedar and
			// again above Alder.
			Assert.Equal(new[] { "Id", "Customer", "Id", "Customer" }, All<HeaderUIElement>(grid).FindAll(h => h.Rect.Height > 0 && !(h.Parent is CardLabelAreaUIElement)).ConvertAll(h => Text(h)));

			// With more cards than fit, the card area's scroll bar is the rows' last accessible child.
			for (int i = 0; i < 8; i++)
				((DataSet)grid.DataSource).Tables["Lines"].Rows.Add(1, "Screw");
			grid.Refresh();
			AccessibleObject bar = grid.DisplayLayout.Bands[1].CardScrollbarAccessibilityObject;
			AccessibleObject rows = grid.AccessibilityObject.GetChild(0);
			Assert.Same(bar, rows.GetChild(rows.GetChildCount() - 1));
		}

		[Fact]
		public void TheCardSettingsWidthAndLabelWidthSizeTheCardsAndTheirLabelsAndAChangeRepaints()
		{
			UltraGrid grid = ShownGrid();
			UltraGridCardSettings settings = grid.DisplayLayout.Bands[0].CardSettings;
			grid.DisplayLayout.Bands[0].RowLayoutStyle = RowLayoutStyle.CardView;
			Func<UIElement, int[]> widths = drawn =>
			{
				RowUIElement card = All(drawn, new List<RowUIElement>())[0];
				return new[] { card.Rect.Width, All(card, new List<CardLabelAreaUIElement>())[0].Rect.Width };
			};
			// fitted holds the first card's width and its label area's width before any setting is
			// made.
			int[] fitted = widths(grid.DisplayLayout.GetUIElement(true));

			// The card widens by 50 while its label keeps the fitted width. Then the label width
			// grows by 20 and the card keeps its width. Each step must also repaint.
			settings.Width = fitted[0] + 50;
			Assert.Equal(new[] { fitted[0] + 50, fitted[1] }, widths(Painted(grid)));
			settings.LabelWidth = fitted[1] + 20;
			Assert.Equal(new[] { fitted[0] + 50, fitted[1] + 20 }, widths(Painted(grid)));
		}

		[Fact]
		public void MergedLabelsStandOnceBeforeTheCardsAndVariableHeightCardsLeaveOutEmptyCells()
		{
			UltraGrid grid = ShownGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			((DataSet)grid.DataSource).Tables["Orders"].Rows[1]["Customer"] = DBNull.Value;
			// Alder's Customer is null, which gives the variable-height style an empty cell to
			// leave out.
			band.RowLayoutStyle = RowLayoutStyle.CardView;
			band.CardSettings.Style = CardStyle.MergedLabels;
			band.Override.TemplateAddRowLocation = TemplateAddRowLocation.Bottom;

			// The template add-row is a row of its own below the cards, not a second card area.
			CardAreaUIElement area = Assert.Single(All<CardAreaUIElement>(grid));
			CardLabelAreaUIElement labels = Assert.Single(All(area, new List<CardLabelAreaUIElement>()));
			List<RowUIElement> cards = All(area, new List<RowUIElement>());
			Assert.Equal(new[] { "Id", "Customer" }, Texts<HeaderUIElement>(labels));
			// The labels end left of the first card, and merged-label cards have equal heights.
			Assert.True(labels.Rect.Right <= cards[0].Rect.Left && cards[0].Rect.Height == cards[1].Rect.Height);
			Assert.True(cards[0].Rect.Bottom <= Assert.Single(All<RowUIElement>(grid).FindAll(r => r.Row.IsTemplateAddRow)).Rect.Top);

			// Each card has its labels again, and the card whose Customer is empty shows neither its cell nor its label.
			band.CardSettings.Style = CardStyle.VariableHeight;
			cards = All(Painted(grid), new List<RowUIElement>());
			// All text elements of a card come in order: labels first, then values. Alder's card
			// has only "Id" and "2".
			Assert.Equal(new[] { "Id", "Customer", "1", "Cedar" }, Texts<TextUIElement>(cards[0]));
			Assert.Equal(new[] { "Id", "2" }, Texts<TextUIElement>(cards[1]));
			Assert.True(cards[1].Rect.Height < cards[0].Rect.Height);
		}

		[Fact]
		public void ACardViewBandWithASummaryAndEmptyRowsDrawsItsCardsAboveTheFooter()
		{
			UltraGrid grid = ShownGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// A count summary on Id gives the band a footer, and ShowEmptyRows adds empty rows
			// below it.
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
			// Both columns join one group. Its header spans from Id's left to Customer's right and
			// stands above them, which is why the first three headers are the group's and then the
			// columns'.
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
			// Before the override enables data error info, the row error draws no icon and the
			// selectors hold no text.
			Assert.Empty(All<DataErrorIconUIElement>(grid));
			Assert.Empty(All<TextUIElement>(All<RowSelectorUIElement>(grid)[0], new List<TextUIElement>()));

			// RowIndex numbering is asserted to show "1" and "2" for the two rows.
			grid.DisplayLayout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.RowIndex;
			grid.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.RowsOnly;
			grid.ActiveRow = grid.Rows[0];

			List<RowSelectorUIElement> selectors = All<RowSelectorUIElement>(grid);
			Assert.Equal(new[] { "1", "2" }, selectors.ConvertAll(s => Text(s)));
			DataErrorIconUIElement icon = All<DataErrorIconUIElement>(grid).Find(e => true);
			// The icon is a child of Alder's selector, the row holding the error.
			Assert.Same(selectors[1], icon.Parent);
			Assert.Single(All<DataErrorIconUIElement>(grid));

			using (Bitmap bitmap = Draw(grid))
			{
				Rectangle number = All(selectors[0], new List<TextUIElement>())[0].Rect;
				Assert.True(DarkPixels(bitmap, Rectangle.Inflate(number, 2, 2)) > 3, "the row number is drawn");
				Assert.True(number.Right < All<CellUIElement>(grid)[0].Rect.Left - 10, "the active row's arrow has room beside the number");

				// A pixel counts as red when R is over 150 and G under 100, so any strong red in
				// the icon counts.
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
			// Merging is on for the layout but off for City. So only the two equal Norway cells
			// merge, while the two equal Oslo cells stay separate.
			grid.DisplayLayout.Override.MergedCellStyle = MergedCellStyle.Always;
			grid.DisplayLayout.Bands[0].Columns["City"].MergedCellStyle = MergedCellStyle.Never;
			form.Show();

			List<MergedCellUIElement> merged = All<MergedCellUIElement>(grid);
			List<RowUIElement> rows = All<RowUIElement>(grid);
			Assert.Single(merged);
			Assert.Equal("Norway", All(merged[0], new List<TextUIElement>())[0].Text);
			// The merged cell spans from row 0's top to row 1's bottom.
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
			// The named appearance is added as "Shared" and fetched as "shared", so this lookup by
			// key ignores case.
			layout.Override.CellAppearance = layout.Appearances.Add("Shared");
			layout.Appearances["shared"].BackColor = Color.Yellow;
			orders.Override.CellAppearance.BackColor = Color.Lime;
			orders.Columns["Customer"].CellAppearance.BackColor = Color.Red;
			grid.Rows[0].Expanded = true;
			Func<string, Color> cellColour = key => ColourAt(grid, All<CellUIElement>(grid).Find(c => key == c.Column.Key));

			// Id has no column setting, so the band's Lime wins over the layout's Yellow. Item
			// belongs to band 1, which has no cell appearance of its own, so it takes the shared
			// Yellow.
			Assert.Equal(Color.Lime.ToArgb(), cellColour("Id").ToArgb());
			Assert.Equal(Color.Red.ToArgb(), cellColour("Customer").ToArgb());
			Assert.Equal(Color.Yellow.ToArgb(), cellColour("Item").ToArgb());
			// A pixel 5 above the grid's bottom, below the few rows, shows the layout's Navy
			// background.
			using (Bitmap bitmap = Draw(grid))
				Assert.Equal(Color.Navy.ToArgb(), bitmap.GetPixel(grid.Width / 2, grid.Height - 5).ToArgb());

			// Painted first runs any pending paint, so each later Painted shows that the change
			// just made, alone, invalidated the grid.
			Painted(grid);
			layout.Appearances["Shared"].BackColor = Color.Orange;
			Painted(grid);
			Assert.Equal(Color.Orange.ToArgb(), cellColour("Item").ToArgb());
			orders.Columns["Customer"].CellAppearance.BackColor = Color.Purple;
			Painted(grid);
			Assert.Equal(Color.Purple.ToArgb(), cellColour("Customer").ToArgb());

			// An image shows at the cell's left, the text beside it.
			Bitmap image = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(image))
				g.Clear(Color.Blue);
			orders.Columns["Customer"].CellAppearance.Image = image;
			CellUIElement customer = All(Painted(grid), new List<CellUIElement>()).Find(c => "Customer" == c.Column.Key);
			ImageUIElement shown = (ImageUIElement)customer.GetDescendant(typeof(ImageUIElement));
			Assert.True(shown.Rect.Right <= customer.GetDescendant(typeof(TextUIElement)).Rect.Left);
			using (Bitmap bitmap = Draw(grid))
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(shown.Rect.X + shown.Rect.Width / 2, shown.Rect.Y + shown.Rect.Height / 2).ToArgb());

			int height = All<HeaderUIElement>(grid)[0].Rect.Height;
			// A 20-point layout font is expected to make the header taller than before.
			layout.Appearance.FontData = new FontData { SizeInPoints = 20 };
			Assert.True(All(Painted(grid), new List<HeaderUIElement>())[0].Rect.Height > height, "the headers take the layout's larger font");
		}

		[Fact]
		public void AColumnsCellColourSetBackToEmptyShowsTheBandsColourAgain()
		{
			UltraGrid grid = ShownGrid();
			UltraGridBand orders = grid.DisplayLayout.Bands[0];
			orders.Override.CellAppearance.BackColor = Color.Lime;
			orders.Columns["Customer"].CellAppearance.BackColor = Color.Red;
			Painted(grid);
			// Color.Empty on the column removes its colour instead of painting an empty one, so
			// the band's Lime resolves again.
			orders.Columns["Customer"].CellAppearance.BackColor = Color.Empty;

			Assert.Equal(Color.Lime.ToArgb(), ColourAt(grid, All(Painted(grid), new List<CellUIElement>()).Find(c => "Customer" == c.Column.Key)).ToArgb());
		}

		[Fact]
		public void AHeadersImageShowsBeforeItsCaptionAndAutoSizeMakesRoomForIt()
		{
			UltraGrid grid = ShownGrid();
			UltraGridColumn customer = grid.DisplayLayout.Bands[0].Columns["Customer"];
			// width is Customer's auto-size width before any image is set.
			int width = customer.CalculateAutoResizeWidth(PerformAutoSizeType.None, true);
			Bitmap red = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(red))
				g.Clear(Color.Red);
			// The layout gives every header a blank image, while Customer's own red image
			// overrides it, so two ImageUIElements result.
			grid.DisplayLayout.Override.HeaderAppearance.Image = new Bitmap(16, 16);
			customer.Header.Appearance.Image = red;

			HeaderUIElement header = All(Painted(grid), new List<HeaderUIElement>()).Find(h => "Customer" == Text(h));
			ImageUIElement shown = (ImageUIElement)header.GetDescendant(typeof(ImageUIElement));
			Assert.Same(red, shown.Image);
			Assert.True(shown.Rect.Right <= header.GetDescendant(typeof(TextUIElement)).Rect.Left);
			Assert.Equal(2, All<ImageUIElement>(grid).Count);
			using (Bitmap bitmap = Draw(grid))
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(shown.Rect.X + shown.Rect.Width / 2, shown.Rect.Y + shown.Rect.Height / 2).ToArgb());
			// Auto-size grows by the drawn image's width plus one pixel.
			Assert.Equal(width + shown.Rect.Width + 1, customer.CalculateAutoResizeWidth(PerformAutoSizeType.None, true));
		}

		[Fact]
		public void AHeadersImageTakesTheSideItsImageHAlignSays()
		{
			UltraGrid grid = ShownGrid();
			Bitmap red = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(red))
				g.Clear(Color.Red);
			UltraGridColumn customer = grid.DisplayLayout.Bands[0].Columns["Customer"];
			customer.Header.Appearance.Image = red;
			customer.Header.Appearance.ImageHAlign = HAlign.Right;

			Rectangle header = All(Painted(grid), new List<HeaderUIElement>()).Find(h => "Customer" == Text(h)).Rect;
			using (Bitmap bitmap = Draw(grid))
			{
				// A pixel 6 in from the right edge lies on the red image, while the pixel 6 in
				// from the left is not red.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(header.Right - 6, header.Top + header.Height / 2).ToArgb());
				Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(header.Left + 6, header.Top + header.Height / 2).ToArgb());
			}
		}

		[Fact]
		public void TheActiveCellIsFramedAtTheOverridesThicknessInTheActiveCellAppearancesBorderColour()
		{
			UltraGrid grid = ShownGrid();
			// Counts exactly red pixels inside row 0's cell of the given column on a fresh
			// drawing.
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
			// A one-pixel frame around the cell already passes 40 red pixels.
			Assert.True(thin > 40, "a one pixel frame in the border colour");

			grid.DisplayLayout.Bands[0].Override.ActiveCellBorderThickness = 3;
			// Thickness 3 on the band more than doubles the count, and the Id cell, which is not
			// active, has no red at all.
			Assert.True(redPixels("Customer") > 2 * thin, "a three pixel frame");
			Assert.Equal(0, redPixels("Id"));
		}

		[Fact]
		public void CellPaddingAndSpacingSizeTheCellsInsideTheRowBorders()
		{
			UltraGrid grid = ShownGrid();
			grid.DisplayLayout.Override.CellPadding = 4;
			grid.DisplayLayout.Bands[0].Override.CellSpacing = 3;
			grid.DisplayLayout.Bands[0].Override.BorderStyleRow = UIElementBorderStyle.Raised;

			RowUIElement row = All<RowUIElement>(grid)[0];
			Rectangle area = All(row, new List<RowCellAreaUIElement>())[0].Rect;
			CellUIElement cell = All(row, new List<CellUIElement>())[0];
			// The cell starts 2 + 3 pixels in from the cell area's left and the row's top, where 3
			// is the band's CellSpacing. For example, a row top of 20 puts the cell top at 25. Its
			// bottom stops 5 short of the row's bottom.
			Assert.Equal(new Point(area.Left + 2 + 3, row.Rect.Top + 2 + 3), cell.Rect.Location);
			Assert.Equal(row.Rect.Bottom - 2 - 3, cell.Rect.Bottom);
			// The layout's CellPadding of 4 reaches the text element on both axes.
			Assert.Equal(new Size(4, 4), All(cell, new List<TextUIElement>())[0].Padding);
			Assert.True(cell.RectInsideBorders.Height - 2 * 4 >= grid.Font.Height, "the row grows to fit the padded text");

			// A band's 0 is a setting of its own, which wins over the layout's.
			grid.DisplayLayout.Bands[1].Override.CellPadding = 0;
			Assert.Equal(0, grid.DisplayLayout.Bands[1].CellPaddingResolved);
		}

		[Fact]
		public void TheOverridesBorderStylesDrawTheRowsAndCells()
		{
			UltraGrid grid = ShownGrid();
			// By default row 1 draws its left, right and bottom sides. With raised rows and no
			// cell borders it draws all four.
			Assert.Equal(Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom, All<RowUIElement>(grid)[1].BorderSides);

			grid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.None;
			grid.DisplayLayout.Bands[0].Override.BorderStyleRow = UIElementBorderStyle.Raised;
			Assert.Equal(Border3DSide.All, All<RowUIElement>(grid)[1].BorderSides);

			// The row's raised border shows around its cells.
			Rectangle cell = All<CellUIElement>(grid)[1].Rect;
			Rectangle area = All<RowCellAreaUIElement>(grid)[0].Rect;
			using (Bitmap bitmap = Draw(grid))
			{
				Assert.Equal(SystemColors.Window.ToArgb(), bitmap.GetPixel(cell.Left, cell.Top + cell.Height / 2).ToArgb());
				Assert.Equal(SystemColors.ControlLightLight.ToArgb(), bitmap.GetPixel(area.Left + 30, area.Top + 1).ToArgb());
				Assert.Equal(SystemColors.ControlDarkDark.ToArgb(), bitmap.GetPixel(area.Right - 1, area.Top + area.Height / 2).ToArgb());
			}
		}

		[Fact]
		public void ARowsDashedBorderShowsOnEachSideOfItsCellsAndBetweenRowsAsOneLine()
		{
			UltraGrid grid = ShownGrid();
			grid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.None;
			grid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dashed;

			Rectangle area = All(Painted(grid), new List<RowCellAreaUIElement>())[0].Rect;
			int window = SystemColors.Window.ToArgb();
			using (Bitmap bitmap = Draw(grid))
			{
				// Every pixel of the area's bottom line and left edge differs from the window
				// colour. The pixel just below the area is window colour, so adjacent rows share
				// one line.
				for (int x = area.Left; x < area.Right; x++)
					Assert.NotEqual(window, bitmap.GetPixel(x, area.Bottom - 1).ToArgb());
				for (int y = area.Top + 1; y < area.Bottom; y++)
					Assert.NotEqual(window, bitmap.GetPixel(area.Left, y).ToArgb());
				Assert.Equal(window, bitmap.GetPixel(area.Left + 30, area.Bottom).ToArgb());
			}
		}

		[Fact]
		public void TheFirstRowWithNoHeadersAboveDrawsItsOwnTopLineItsCellsBelowIt()
		{
			UltraGrid grid = ShownGrid();
			grid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.None;
			grid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dashed;
			grid.DisplayLayout.Override.HeaderPlacement = HeaderPlacement.FixedOnBottom;

			List<RowCellAreaUIElement> areas = All(Painted(grid), new List<RowCellAreaUIElement>());
			// With headers at the bottom, the first row's area starts at the rows area's top and
			// its cells one pixel lower, leaving that pixel row for its own top line.
			Assert.Equal(All<RowColRegionIntersectionUIElement>(grid)[0].Rect.Top, areas[0].Rect.Top);
			Assert.Equal(areas[0].Rect.Top + 1, All(areas[0], new List<CellUIElement>())[0].Rect.Top);
			using (Bitmap bitmap = Draw(grid))
			{
				for (int x = areas[0].Rect.Left; x < areas[0].Rect.Right; x++)
					Assert.NotEqual(SystemColors.Window.ToArgb(), bitmap.GetPixel(x, areas[0].Rect.Top).ToArgb());
			}

			// The second row still shares the first one's bottom line.
			Assert.Equal(areas[1].Rect.Top, All(areas[1], new List<CellUIElement>())[0].Rect.Top);
		}

		[Fact]
		public void ARowsBorderTakesTheRowAppearancesColourAndEverySecondRowTheAlternateOnes()
		{
			UltraGrid grid = ShownGrid();
			UltraGridOverride look = grid.DisplayLayout.Override;
			look.BorderStyleCell = UIElementBorderStyle.None;
			look.BorderStyleRow = UIElementBorderStyle.Solid;
			look.RowAppearance.BorderColor = Color.Red;
			look.RowAlternateAppearance.BorderColor = Color.Blue;

			List<RowCellAreaUIElement> areas = All(Painted(grid), new List<RowCellAreaUIElement>());
			using (Bitmap bitmap = Draw(grid))
			{
				// Row 0 takes the RowAppearance red on its left edge, and row 1 takes the
				// alternate blue on its right edge.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(areas[0].Rect.Left, areas[0].Rect.Top + areas[0].Rect.Height / 2).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(areas[1].Rect.Right - 1, areas[1].Rect.Top + areas[1].Rect.Height / 2).ToArgb());
			}
		}

		[Fact]
		public void TheSelectionOverlayIsDrawnOverTheSelectedRow()
		{
			UltraGrid grid = ShownGrid();
			grid.Rows[0].Selected = true;
			grid.DisplayLayout.SelectionOverlayColor = Color.FromArgb(128, Color.Red);
			grid.DisplayLayout.SelectionOverlayBorderColor = Color.Blue;

			Rectangle area = All<RowCellAreaUIElement>(grid)[0].Rect;
			Rectangle cell = All<CellUIElement>(grid)[1].Rect;
			using (Bitmap bitmap = Draw(grid))
			{
				Color filled = bitmap.GetPixel(cell.Right - 4, cell.Top + 4);
				// The overlay is red at alpha 128 over the selected cell's highlight colour, so
				// the blended R is (255 × 128 + R × 127) / 255. With a highlight R of 0 that is
				// 128. The range of 3 either way allows for rounding.
				int red = (255 * 128 + SystemColors.Highlight.R * 127) / 255;
				Assert.InRange(filled.R, red - 3, red + 3);
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(area.Left, area.Top + area.Height / 2).ToArgb());
				// Four pixels below the cell lies the unselected row, which shows the window
				// colour with no overlay.
				Assert.Equal(SystemColors.Window.ToArgb(), bitmap.GetPixel(cell.Right - 4, cell.Bottom + 4).ToArgb());
			}
		}

		[Fact]
		public void TwoAdjacentSelectedRowsGetOneOutlineAroundBoth()
		{
			// A third order, Birch, keeps an unselected row below the two selected ones.
			UltraGrid grid = ShownGrid(data => data.Tables["Orders"].Rows.Add(3, "Birch"));
			grid.Rows[0].Selected = true;
			grid.Rows[1].Selected = true;
			grid.DisplayLayout.SelectionOverlayBorderColor = Color.Blue;

			List<RowCellAreaUIElement> areas = All<RowCellAreaUIElement>(grid);
			Func<Bitmap, int, int, bool> blue = (bitmap, x, y) => Color.Blue.ToArgb() == bitmap.GetPixel(x, y).ToArgb();
			using (Bitmap bitmap = Draw(grid))
			{
				Assert.True(blue(bitmap, areas[0].Rect.Left + 30, areas[0].Rect.Top) && blue(bitmap, areas[1].Rect.Left + 30, areas[1].Rect.Bottom - 1), "the outline runs above the first row and below the second");
				Assert.True(blue(bitmap, areas[0].Rect.Left, areas[0].Rect.Bottom) && blue(bitmap, areas[1].Rect.Right - 1, areas[1].Rect.Top), "its sides run on past the rows' meeting");
				Assert.False(blue(bitmap, areas[0].Rect.Left + 30, areas[0].Rect.Bottom - 1), "no line where the rows meet");
			}

			// Scrolled to the second row, the outline stays open above it, where the selection goes on.
			grid.FindForm().ClientSize = new Size(400, 60);
			grid.DisplayLayout.RowScrollRegions[0].ScrollPosition = 1;
			RowCellAreaUIElement second = All<RowCellAreaUIElement>(grid)[0];
			using (Bitmap bitmap = Draw(grid))
				Assert.False(blue(bitmap, second.Rect.Left + 30, second.Rect.Top), "no line above the second row");
		}

		[Fact]
		public void EachChangeOfAColumnShowsOnTheNextPaint()
		{
			UltraGrid grid = ShownGrid();
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			UltraGridColumn id = band.Columns["Id"];
			((DataSet)grid.DataSource).Tables["Orders"].Rows[1]["Customer"] = DBNull.Value;
			// Alder's Customer is null so NullText shows. This Painted runs the paint pending from
			// setup first.
			Painted(grid);

			band.Columns["Customer"].NullText = "(none)";
			Assert.Equal(new[] { "1", "Cedar", "2", "(none)" }, Texts<CellUIElement>(Painted(grid)));
			// Format "000" pads Id 1 to "001".
			id.Format = "000";
			Assert.Equal("001", Texts<CellUIElement>(Painted(grid))[0]);
			ValueList numbers = new ValueList();
			numbers.ValueListItems.Add(1, "one");
			// The value list text replaces the formatted text of Id 1.
			id.ValueList = numbers;
			Assert.Equal("one", Texts<CellUIElement>(Painted(grid))[0]);
			id.Header.Caption = "No.";
			UIElement drawn = Painted(grid);
			Assert.Equal(new[] { "No.", "Customer" }, Texts<HeaderUIElement>(drawn));
			int width = All(drawn, new List<HeaderUIElement>())[0].Rect.Width;
			id.Width += 30;
			Assert.Equal(width + 30, All(Painted(grid), new List<HeaderUIElement>())[0].Rect.Width);
			id.Hidden = true;
			Assert.Equal(new[] { "Customer" }, Texts<HeaderUIElement>(Painted(grid)));
			// An unbound column added to the band appears as a header after the visible ones.
			band.Columns.Add("Total");
			Assert.Equal(new[] { "Customer", "Total" }, Texts<HeaderUIElement>(Painted(grid)));

			// Setting the indicator to Descending sorts by Customer, putting "Cedar" before the
			// null shown as "(none)". With Id hidden, Customer is each row's first cell.
			band.Columns["Customer"].SortIndicator = SortIndicator.Descending;
			drawn = Painted(grid);
			Assert.Equal(new[] { "Cedar", "(none)" }, All(drawn, new List<RowUIElement>()).ConvertAll(r => Text(All(r, new List<CellUIElement>())[0])));
			Assert.Single(All(drawn, new List<SortIndicatorUIElement>()));
			// Adding Customer ascending to SortedColumns puts the null row first.
			band.SortedColumns.Add(band.Columns["Customer"], false);
			Assert.Equal("(none)", Texts<CellUIElement>(Painted(grid))[0]);
		}

		[Fact]
		public void HidingABandOrARowGivingARowAnErrorAndSelectingShowOnTheNextPaint()
		{
			UltraGrid grid = ShownGrid();
			grid.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.RowsOnly;
			grid.Rows[0].Expanded = true;
			// The expanded Cedar makes four rows: two orders and two lines.
			Assert.Equal(4, All(Painted(grid), new List<RowUIElement>()).Count);

			grid.DisplayLayout.Bands[1].Hidden = true;
			Assert.Equal(2, All(Painted(grid), new List<RowUIElement>()).Count);
			grid.Rows[0].Hidden = true;
			Assert.Equal(new[] { "Alder" }, All(Painted(grid), new List<RowUIElement>()).ConvertAll(r => Text(All(r, new List<CellUIElement>())[1])));
			// The error is set through the grid row's DataErrorInfo, and the icon shows because
			// the override enables row errors.
			grid.Rows[1].DataErrorInfo.RowError = "No such customer";
			Assert.Single(All(Painted(grid), new List<DataErrorIconUIElement>()));

			// Activating a row, selecting it and clearing the selection must each cause a paint,
			// which Painted asserts every time.
			grid.ActiveRow = grid.Rows[1];
			Painted(grid);
			grid.Rows[1].Selected = true;
			Painted(grid);
			grid.Selected.Rows.Clear();
			Painted(grid);
		}
	}
}
