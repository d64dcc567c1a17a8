using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridScrollTests
	{
		/// <summary>A shown form with a 300 x 200 grid bound to a table of rows (No, Name, Qty).</summary>
		private static Form Shown(int rowCount, out UltraGrid grid)
		{
			DataTable table = new DataTable("Items");
			table.Columns.Add("No", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Qty", typeof(int));

			for (int i = 0; i < rowCount; i++)
				table.Rows.Add(i, "Item " + i, i * 2);

			return Shown(table, out grid);
		}

		/// <summary>A shown form with a 300 x 200 grid bound to one row of eight columns (C0 to C7), wider than the grid.</summary>
		private static Form ShownWide(out UltraGrid grid)
		{
			DataTable table = new DataTable("Wide");
			for (int c = 0; c < 8; c++)
				table.Columns.Add("C" + c, typeof(int));
			table.Rows.Add(0, 1, 2, 3, 4, 5, 6, 7);

			return Shown(table, out grid);
		}

		private static Form Shown(DataTable table, out UltraGrid grid)
		{
			Form form = new Form();
			form.ClientSize = new Size(320, 220);
			grid = new UltraGrid();
			grid.Bounds = new Rectangle(0, 0, 300, 200);
			form.Controls.Add(grid);
			grid.DataSource = table;
			form.Show();
			grid.Focus();
			Application.DoEvents();
			return form;
		}

		/// <summary>Hands the grid a window message as the message loop would: PreProcessMessage first, then WndProc.</summary>
		internal static void Send(Control control, int msg, int wParam, int lParam)
		{
			Message m = Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);

			if (!control.PreProcessMessage(ref m))
				typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { m });

			Application.DoEvents();
		}

		private static void Key(Control control, Keys key)
		{
			Send(control, 0x100, (int)key, 0);
			Send(control, 0x101, (int)key, 0);
		}

		internal static void Click(Control control, Point point)
		{
			Send(control, 0x201, 1, point.Y << 16 | point.X);
			Send(control, 0x202, 0, point.Y << 16 | point.X);
		}

		/// <summary>The row of the topmost row element the grid draws.</summary>
		private static UltraGridRow FirstVisibleRow(UltraGrid grid)
		{
			grid.Refresh();
			return ((RowUIElementBase)grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowUIElementBase))).Row;
		}

		private static UIElement ScrollBar(UltraGrid grid)
		{
			grid.Refresh();
			return grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowScrollbarUIElement));
		}

		[Fact]
		public void MoreRowsThanFitGiveAScrollBarThatMovesTheFirstVisibleRow()
		{
			UltraGrid grid;

			using (Shown(3, out grid))
				Assert.Null(ScrollBar(grid));

			using (Shown(40, out grid))
			{
				UIElement bar = ScrollBar(grid);
				Assert.NotNull(bar);
				Assert.Same(grid.Rows[0], FirstVisibleRow(grid));

				// Dragging the thumb to the bottom shows the last rows; the upper arrow scrolls back a row, the track above the thumb a page.
				RowScrollRegion rsr = grid.DisplayLayout.RowScrollRegions[0];
				int x = bar.Rect.X + bar.Rect.Width / 2;
				int last = grid.Rows.Count - rsr.ScrollBarInfo.LargeChange;
				Send(grid, 0x201, 1, (bar.Rect.Y + bar.Rect.Width + 2) << 16 | x);
				Send(grid, 0x200, 1, (bar.Rect.Y + bar.Rect.Width + 12) << 16 | x);
				Send(grid, 0x200, 1, (bar.Rect.Bottom - 20) << 16 | x);
				Send(grid, 0x202, 0, (bar.Rect.Bottom - 20) << 16 | x);
				Assert.Same(grid.Rows[last], FirstVisibleRow(grid));

				Click(grid, new Point(x, bar.Rect.Y + 3));
				Assert.Same(grid.Rows[last - 1], FirstVisibleRow(grid));

				Click(grid, new Point(x, bar.Rect.Y + bar.Rect.Width + 3));
				Assert.Same(grid.Rows[last - 1 - rsr.ScrollBarInfo.LargeChange], FirstVisibleRow(grid));

				// A scroll ends the edit of a cell: its text box goes and the grid keeps the focus.
				UltraGridCell cell = FirstVisibleRow(grid).Cells["Name"];
				Assert.True(cell.EnterEditMode());
				Click(grid, new Point(x, bar.Rect.Y + 3));
				Assert.False(cell.IsInEditMode);
				Assert.Empty(grid.Controls);
				Assert.True(grid.Focused);
			}
		}

		[Fact]
		public void CardsThatDontFitScrollACardAtATimeThroughTheCardScrollBar()
		{
			UltraGrid grid;

			using (Shown(6, out grid))
			{
				grid.DisplayLayout.Bands[0].RowLayoutStyle = RowLayoutStyle.CardView;
				grid.Refresh();
				UIElement area = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(CardAreaUIElement));
				UIElement bar = area.GetDescendant(typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement));
				Assert.Same(grid.Rows[0], FirstVisibleRow(grid));
				Assert.True(bar.Rect.Top > area.GetDescendant(typeof(RowUIElement)).Rect.Bottom, "the bar is below the cards");

				Click(grid, new Point(bar.Rect.Right - 3, bar.Rect.Y + bar.Rect.Height / 2));
				Assert.Same(grid.Rows[1], FirstVisibleRow(grid));
			}
		}

		[Fact]
		public void KeysMoveTheActiveCellAndScrollItIntoView()
		{
			UltraGrid grid;

			using (Shown(40, out grid))
			{
				RowScrollRegion rsr = grid.DisplayLayout.RowScrollRegions[0];
				Key(grid, Keys.Down);
				Assert.Same(grid.Rows[0].Cells["No"], grid.ActiveCell);

				Key(grid, Keys.Right);
				Key(grid, Keys.Tab);
				Assert.Same(grid.Rows[0].Cells["Qty"], grid.ActiveCell);

				// Tab on the last cell goes on to the next row's first; Left stays in the row.
				Key(grid, Keys.Tab);
				Assert.Same(grid.Rows[1].Cells["No"], grid.ActiveCell);
				Key(grid, Keys.Left);
				Assert.Same(grid.Rows[1].Cells["No"], grid.ActiveCell);

				// Moving down past the bottom row scrolls just enough to show the active row whole.
				int shown = rsr.VisibleRows.Count;

				for (int i = 0; i < shown; i++)
					Key(grid, Keys.Down);

				UltraGridRow active = grid.ActiveRow;
				Assert.Same(grid.Rows[1 + shown], active);
				Assert.True(rsr.ScrollPosition > 0);
				Assert.True(rsr.VisibleRows.HasAssociatedVisibleRow(active));

				// A page down and back up moves the active cell by a page and keeps it shown.
				int page = rsr.ScrollBarInfo.LargeChange;
				Key(grid, Keys.PageDown);
				Assert.Same(grid.Rows[1 + shown + page].Cells["No"], grid.ActiveCell);
				Assert.True(rsr.VisibleRows.HasAssociatedVisibleRow(grid.ActiveRow));

				for (int i = 0; i < 3; i++)
					Key(grid, Keys.PageUp);

				Assert.Same(grid.Rows[0], grid.ActiveRow);
				Assert.Same(grid.Rows[0], FirstVisibleRow(grid));
			}
		}

		[Fact]
		public void TheMouseWheelScrollsTheRows()
		{
			UltraGrid grid;

			using (Shown(40, out grid))
			{
				int lines = SystemInformation.MouseWheelScrollLines;
				Point screen = grid.PointToScreen(new Point(50, 50));
				Send(grid, 0x20A, -120 << 16, screen.Y << 16 | screen.X);
				Assert.Same(grid.Rows[lines], FirstVisibleRow(grid));

				Send(grid, 0x20A, 120 << 16, screen.Y << 16 | screen.X);
				Assert.Same(grid.Rows[0], FirstVisibleRow(grid));
			}
		}

		[Fact]
		public void ColumnsWiderThanTheGridScrollByTheBarTheKeysAndAMiddlePanWithTheRegionScrollEvents()
		{
			UltraGrid grid;

			using (ShownWide(out grid))
			{
				ColScrollRegion csr = grid.DisplayLayout.ColScrollRegions[0];
				bool cancel = true;
				int before = 0, after = 0;
				grid.BeforeColRegionScroll += (s, e) => { before++; e.Cancel = cancel; };
				grid.AfterColRegionScroll += (s, e) => after++;
				grid.Refresh();
				UIElement main = grid.DisplayLayout.GetUIElement(true);
				UIElement bar = main.GetDescendant(typeof(ColScrollbarUIElement));
				Func<int> rowLeft = () => { grid.Refresh(); return main.GetDescendant(typeof(RowUIElementBase)).Rect.X; };
				Assert.NotNull(bar);
				Assert.Equal(0, rowLeft());

				// The bar's right arrow: cancelled, the columns stay; let through, they move left to the next column's edge.
				Point arrow = new Point(bar.Rect.Right - 3, bar.Rect.Y + bar.Rect.Height / 2);
				Click(grid, arrow);
				Assert.Equal(1, before);
				Assert.Equal(0, after);
				Assert.Equal(0, csr.Position);
				cancel = false;
				Click(grid, arrow);
				Assert.Equal(1, after);
				Assert.Equal(grid.DisplayLayout.Bands[0].Columns["C0"].Width + grid.DisplayLayout.Bands[0].RowSelectorExtent, csr.Position);
				Assert.Equal(-csr.Position, rowLeft());

				// Keys: moving the active cell to the last column scrolls it whole into view, Left keys back to the first (row selectors shown again).
				Key(grid, Keys.Down);
				for (int c = 0; c < 7; c++)
					Key(grid, Keys.Right);
				Assert.Equal(csr.ScrollBarInfo.MaximumValue, csr.Position);
				for (int c = 0; c < 7; c++)
					Key(grid, Keys.Left);
				Assert.Equal(0, csr.Position);

				// A middle-button pan, the pointer held right of where it was pressed, scrolls right while it is held.
				int start = csr.Position;
				Point point = new Point(100, 60);
				Send(grid, 0x207, 0x10, point.Y << 16 | point.X);
				Send(grid, 0x200, 0x10, point.Y << 16 | point.X + 60);
				DateTime end = DateTime.Now.AddMilliseconds(400);
				while (DateTime.Now < end)
					Application.DoEvents();
				Send(grid, 0x208, 0, point.Y << 16 | point.X + 60);
				Assert.True(csr.Position > start);
				Assert.Equal(-csr.Position, rowLeft());
			}
		}

		[Fact]
		public void FixedColumnsStayLeftOrRightWhileTheOthersScrollAndTheirPinsFixAndUnfixThem()
		{
			UltraGrid grid;

			using (ShownWide(out grid))
			{
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				ColScrollRegion csr = grid.DisplayLayout.ColScrollRegions[0];
				grid.DisplayLayout.UseFixedHeaders = true;
				band.Columns["C3"].Header.Fixed = true;
				band.Columns["C7"].Header.Fixed = true;
				band.Columns["C7"].Header.FixOnRight = true;
				UIElement main = grid.DisplayLayout.GetUIElement(true);
				Func<string, Rectangle> cell = key => { grid.Refresh(); return main.GetDescendant(typeof(RowUIElementBase)).GetDescendant(typeof(CellUIElement), band.Columns[key]).Rect; };
				Func<string, UIElement> header = key => main.GetDescendant(typeof(HeaderUIElement), band.Columns[key].Header);
				Func<string, UIElement> pin = key => header(key).GetDescendant(typeof(FixedHeaderIndicatorUIElement));

				// C3 shows first, after the row selectors and the row's border, and C7 at the right of the region; scrolled, both stay while C0 moves left.
				Assert.Equal(band.RowSelectorExtent + 1, cell("C3").X);
				Assert.Equal(csr.ClippedExtent, header("C7").Rect.Right);
				int c0 = cell("C0").X, c7 = cell("C7").X;
				csr.Position = 60;
				Assert.Equal(band.RowSelectorExtent + 1, cell("C3").X);
				Assert.Equal(csr.ClippedExtent, header("C7").Rect.Right);
				Assert.Equal(c7, cell("C7").X);
				Assert.Equal(c0 - 60, cell("C0").X);
				Assert.Same(band.Columns["C3"].Header, ((HeaderUIElement)main.ElementFromPoint(new Point(band.RowSelectorExtent + 5, 5)).GetAncestor(typeof(HeaderUIElement))).Header);

				// A click on C3's pin unfixes it and it scrolls back into its place; one on C0's fixes C0 at the left.
				Click(grid, new Point(pin("C3").Rect.X + 6, pin("C3").Rect.Y + 8));
				Assert.False(band.Columns["C3"].Header.Fixed);
				Assert.Equal(cell("C2").Right, cell("C3").X);
				Click(grid, new Point(pin("C0").Rect.X + 6, pin("C0").Rect.Y + 8));
				Assert.True(band.Columns["C0"].Header.Fixed);
				Assert.Equal(band.RowSelectorExtent + 1, cell("C0").X);
			}
		}

		/// <summary>The row's element as the grid draws it now, or null where the row isn't shown.</summary>
		private static UIElement RowElement(UltraGrid grid, UltraGridRow row)
		{
			grid.Refresh();
			return row.GetUIElement();
		}

		[Fact]
		public void AFixedRowStaysAtTheTopOrBottomWhileTheOthersScroll()
		{
			UltraGrid grid;

			using (Shown(40, out grid))
			{
				int top = RowElement(grid, grid.Rows[0]).Rect.Top;
				int bottom = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowColRegionIntersectionUIElement)).Rect.Bottom;
				grid.Rows[5].Fixed = true;
				Assert.Equal(top, RowElement(grid, grid.Rows[5]).Rect.Top);
				Assert.True(RowElement(grid, grid.Rows[0]).Rect.Top > top);

				grid.ActiveRowScrollRegion.Scroll(RowScrollAction.PageDown);
				Assert.Null(RowElement(grid, grid.Rows[0]));
				Assert.Equal(top, RowElement(grid, grid.Rows[5]).Rect.Top);

				// The layout's FixedRowStyle Bottom moves it to the bottom; the band's own Top wins over the layout's.
				grid.DisplayLayout.Override.FixedRowStyle = FixedRowStyle.Bottom;
				Assert.Equal(bottom, RowElement(grid, grid.Rows[5]).Rect.Bottom);
				grid.DisplayLayout.Bands[0].Override.FixedRowStyle = FixedRowStyle.Top;
				Assert.Equal(top, RowElement(grid, grid.Rows[5]).Rect.Top);

				grid.Rows[5].Fixed = false;
				Assert.Null(RowElement(grid, grid.Rows[5]));
			}
		}

		[Fact]
		public void AClickOnTheFixedRowIndicatorPinsAndUnpinsTheRow()
		{
			UltraGrid grid;

			using (Shown(40, out grid))
			{
				Assert.Null(RowElement(grid, grid.Rows[3]).GetDescendant(typeof(FixedRowIndicatorUIElement)));
				grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Button;
				Func<Point> indicator = () => { Rectangle rect = RowElement(grid, grid.Rows[3]).GetDescendant(typeof(FixedRowIndicatorUIElement)).Rect; return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2); };
				int top = RowElement(grid, grid.Rows[0]).Rect.Top;

				Click(grid, indicator());
				Assert.True(grid.Rows[3].Fixed);
				Assert.Equal(top, RowElement(grid, grid.Rows[3]).Rect.Top);
				grid.ActiveRowScrollRegion.Scroll(RowScrollAction.PageDown);
				Assert.Equal(top, RowElement(grid, grid.Rows[3]).Rect.Top);

				Click(grid, indicator());
				Assert.False(grid.Rows[3].Fixed);
				Assert.Null(RowElement(grid, grid.Rows[3]));
			}
		}

		/// <summary>Presses the left button at from, moves to and releases it at to.</summary>
		private static void Drag(Control control, Point from, Point to)
		{
			Send(control, 0x201, 1, from.Y << 16 | from.X);
			Send(control, 0x200, 1, to.Y << 16 | to.X);
			Send(control, 0x202, 0, to.Y << 16 | to.X);
		}

		/// <summary>The first row element of each rows area the grid draws, one area for each pair of a row and a column scroll region.</summary>
		private static RowUIElementBase[] FirstRowElements(UltraGrid grid)
		{
			grid.Refresh();
			return grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(DataAreaUIElement)).ChildElements.OfType<RowColRegionIntersectionUIElement>().Select(area => (RowUIElementBase)area.GetDescendant(typeof(RowUIElementBase))).ToArray();
		}

		private static UltraGridRow[] FirstRows(UltraGrid grid)
		{
			return FirstRowElements(grid).Select(element => element.Row).ToArray();
		}

		[Fact]
		public void RowRegionsSplitSizeAndGoByTheirSplittersEachScrollingOnItsOwn()
		{
			UltraGrid grid;

			using (Shown(40, out grid))
			{
				RowScrollRegionsCollection regions = grid.DisplayLayout.RowScrollRegions;
				RowScrollRegion top = regions[0];
				string events = "";
				bool cancel = true;
				grid.BeforeRowRegionSplit += (s, e) => { events += "split " + e.OriginalRowScrollRegion.Index + e.NewRowScrollRegion.Index + ";"; e.Cancel = cancel; };
				grid.BeforeRowRegionSize += (s, e) => events += "size " + e.Region1.Index + e.Region2.Index + ";";
				grid.BeforeRowRegionRemoved += (s, e) => events += "removed " + e.RowScrollRegion.Index + ";";
				FirstRows(grid);
				Assert.Null(top.Split(80));
				Assert.Equal(1, regions.Count);

				// Let through, the split gives a second region below, drawn as a second rows area, each scrolling on its own.
				cancel = false;
				RowScrollRegion bottom = top.Split(80);
				Assert.Same(bottom, regions[1]);
				Assert.Equal(new[] { grid.Rows[0], grid.Rows[0] }, FirstRows(grid));
				bottom.ScrollPosition = 10;
				Assert.Equal(new[] { grid.Rows[0], grid.Rows[10] }, FirstRows(grid));

				// A press in the lower rows area makes its region the active one, which the keys and the wheel scroll.
				Click(grid, new Point(100, bottom.Origin + 30));
				Assert.Same(bottom, grid.ActiveRowScrollRegion);

				// Dragging the splitter bar down sizes the two; dragging it to the top removes the upper region.
				Point bar = new Point(100, top.Origin + 82);
				Drag(grid, bar, new Point(100, bar.Y + 20));
				Assert.Equal(100, top.Extent);
				Drag(grid, new Point(100, bar.Y + 20), new Point(100, 0));
				Assert.Same(bottom, regions[0]);
				Assert.Equal(new[] { grid.Rows[10] }, FirstRows(grid));

				// The splitter box on top of the scroll bar, dragged down, splits the region where it is dropped.
				UIElement box = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(SplitterUIElement));
				Drag(grid, new Point(box.Rect.X + 3, box.Rect.Y + 3), new Point(box.Rect.X + 3, box.Rect.Y + 63));
				Assert.Equal(2, regions.Count);
				Assert.Equal(60, bottom.Extent);
				Assert.Equal("split 0-1;split 0-1;size 01;removed 0;split 0-1;", events);
			}
		}
	
		[Fact]
		public void ColRegionsSplitSizeAndGoByTheirSplittersEachScrollingOnItsOwn()
		{
			UltraGrid grid;

			using (Shown(3, out grid))
			{
				ColScrollRegionsCollection regions = grid.DisplayLayout.ColScrollRegions;
				string events = "";
				bool cancel = true;
				grid.BeforeColRegionSplit += (s, e) => events += "split " + e.OriginalColScrollRegion.Index + e.NewColScrollRegion.Index + ";";
				grid.BeforeColRegionSize += (s, e) => events += "size " + e.Region1.Index + e.Region2.Index + ";";
				grid.BeforeColRegionRemoved += (s, e) => { events += "removed " + e.ColScrollRegion.Index + ";"; e.Cancel = cancel; };
				grid.DisplayLayout.Bands[0].Columns["Name"].Width = 400;
				grid.Refresh();

				// The splitter box left of the scroll bar, dragged right, splits the region in two side by side, each scrolling on its own.
				UIElement box = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(SplitterUIElement));
				Drag(grid, new Point(box.Rect.X + 3, box.Rect.Y + 3), new Point(box.Rect.X + 123, box.Rect.Y + 3));
				ColScrollRegion left = regions[0], right = regions[1];
				Assert.Equal(120, left.Extent);
				right.Position = 50;
				Assert.Equal(new[] { 0, 76 }, FirstRowElements(grid).Select(element => element.Rect.X));

				// A cell clicked in the right rows area is edited there.
				Click(grid, new Point(200, FirstRowElements(grid)[1].Rect.Y + 5));
				Assert.True(grid.ActiveCell.EnterEditMode());
				Assert.True(grid.Controls[0].Left > right.Origin);
				grid.ActiveCell.ExitEditMode(true);

				// The splitter bar between them, dragged right, sizes them; dragged to the right edge it removes the right one, unless cancelled.
				Drag(grid, new Point(122, 50), new Point(142, 50));
				Assert.Equal(140, left.Extent);
				Drag(grid, new Point(142, 50), new Point(299, 50));
				Assert.Equal(2, regions.Count);
				cancel = false;
				Drag(grid, new Point(142, 50), new Point(299, 50));
				Assert.Same(left, regions[0]);
				Assert.Equal(1, regions.Count);
				Assert.Single(FirstRowElements(grid));
				Assert.Equal("split 0-1;size 01;removed 1;removed 1;", events);
			}
		}
	}
}
