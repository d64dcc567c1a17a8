using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridEventTests
	{
		/// <summary>A shown form holding a grid bound to three orders.</summary>
		private static UltraGrid ShownGrid(out DataTable table)
		{
			table = new DataTable("Orders");
			table.Columns.Add("Customer", typeof(string));
			table.Columns.Add("Qty", typeof(int));
			table.Rows.Add("Cedar", 3);
			table.Rows.Add("Alder", 1);
			table.Rows.Add("Birch", 2);

			Form form = new Form { ClientSize = new Size(400, 300) };
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			grid.DataSource = table;
			form.Show();
			grid.Refresh();
			return grid;
		}

		[Fact]
		public void MovingAColumnRaisesBeforeAndAfterColPosChanged()
		{
			DataTable table;
			UltraGrid grid = ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			Infragistics.Win.UltraWinGrid.ColumnHeader qty = band.Columns["Qty"].Header;
			bool cancel = true;
			int after = 0;
			grid.BeforeColPosChanged += (s, e) => { Assert.Same(qty, e.ColumnHeaders[0]); e.Cancel = cancel; };
			grid.AfterColPosChanged += (s, e) => after++;

			qty.VisiblePosition = 0;
			Assert.Equal(1, qty.VisiblePosition);
			Assert.Equal(0, after);

			cancel = false;
			qty.VisiblePosition = 0;
			Assert.Same(band.Columns["Qty"], band.Columns[0]);
			Assert.Equal(1, after);

			// Dragging the header's edge sizes the column through the same events; a cancel keeps the width.
			HeaderUIElement element = (HeaderUIElement)grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(HeaderUIElement), qty);
			int width = qty.Column.Width;
			cancel = true;
			element.ApplyAdjustment(new Point(30, 0));
			Assert.Equal(width, qty.Column.Width);

			cancel = false;
			element.ApplyAdjustment(new Point(30, 0));
			Assert.Equal(width + 30, qty.Column.Width);
			Assert.Equal(2, after);
		}

		[Fact]
		public void DraggingAHeaderEdgeInRowLayoutRaisesBeforeAndAfterRowLayoutItemResized()
		{
			DataTable table;
			UltraGrid grid = ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			for (int i = 0; i < 2; i++)
			{
				RowLayoutColumnInfo info = band.Columns[i].RowLayoutColumnInfo;
				info.OriginX = i;
				info.OriginY = 0;
				info.SpanX = info.SpanY = 1;
			}
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			UltraGridColumn qty = band.Columns["Qty"];
			int width = qty.Width, after = 0;
			bool cancel = true;
			grid.BeforeRowLayoutItemResized += (s, e) => { Assert.Same(qty, e.RowLayoutItem); Assert.Equal(width + 30, e.NewSize.Width); e.Cancel = cancel; };
			grid.AfterRowLayoutItemResized += (s, e) => after++;
			grid.BeforeColPosChanged += (s, e) => Assert.Fail("a row-layout item resize is not a column size");

			HeaderUIElement element = (HeaderUIElement)grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(HeaderUIElement), qty.Header);
			element.ApplyAdjustment(new Point(30, 0));
			Assert.Equal(width, qty.Width);
			Assert.Equal(0, after);

			cancel = false;
			element.ApplyAdjustment(new Point(30, 0));
			Assert.Equal(width + 30, qty.Width);
			Assert.Equal(width + 30, grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowUIElement), grid.Rows[0]).GetDescendant(typeof(CellUIElement), qty).Rect.Width);
			Assert.Equal(1, after);
		}

		[Fact]
		public void PressingAFilterButtonRaisesTheFilterDropDownEvents()
		{
			DataTable table;
			UltraGrid grid = ShownGrid(out table);
			UltraGridColumn customer = grid.DisplayLayout.Bands[0].Columns["Customer"];
			customer.AllowRowFiltering = DefaultableBoolean.True;
			string items = null;
			bool cancel = true;
			grid.BeforeRowFilterDropDownPopulate += (s, e) => Assert.Same(grid.Rows, e.Rows);
			grid.BeforeRowFilterDropDown += (s, e) => { items = string.Join(",", e.ValueList.ValueListItems.Select(i => i.DisplayText)); e.Cancel = cancel; };

			UIElement button = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(FilterDropDownButtonUIElement));
			MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, button.Rect.X + button.Rect.Width / 2, button.Rect.Y + button.Rect.Height / 2, 0);
			grid.ControlUIElement.ProcessMouseDown(press);
			grid.ControlUIElement.ProcessMouseUp(press);
			Assert.Equal("RowFilterDropDownAllItem,Alder,Birch,Cedar", items);
			Assert.Null(DropDownManager.GetCurrentDropDownControl(grid));
			Assert.Equal(SortIndicator.None, customer.SortIndicator);

			// A handler that fills the list itself keeps the grid from adding its items; uncanceled, the list drops down.
			cancel = false;
			grid.BeforeRowFilterDropDownPopulate += (s, e) => { e.ValueList.ValueListItems.Add("Birch", "Birch only"); e.Handled = true; };
			grid.ControlUIElement.ProcessMouseDown(press);
			Assert.Equal("Birch only", items);
			Assert.Same(grid, DropDownManager.GetCurrentDropDownControl(grid));
			DropDownManager.CloseDropDown(grid);
		}

		[Fact]
		public void HidingABandRaisesBeforeAndAfterBandHiddenChanged()
		{
			DataTable table;
			UltraGrid grid = ShownGrid(out table);
			UltraGridBand band = grid.DisplayLayout.Bands[0];
			bool cancel = true;
			int after = 0;
			grid.BeforeBandHiddenChanged += (s, e) => e.Cancel = cancel;
			grid.AfterBandHiddenChanged += (s, e) => { Assert.Same(band, e.Band); after++; };

			band.Hidden = true;
			Assert.False(band.Hidden);

			cancel = false;
			band.Hidden = true;
			Assert.True(band.Hidden);
			Assert.Equal(1, after);
		}

		[Fact]
		public void EditingACellRaisesBeforeCellUpdateWithTheNewValue()
		{
			DataTable table;
			UltraGrid grid = ShownGrid(out table);
			UltraGridCell cell = grid.Rows[0].Cells["Qty"];
			object newValue = null;
			bool cancel = true;
			grid.BeforeCellUpdate += (s, e) => { newValue = e.NewValue; e.Cancel = cancel; };

			cell.Activate();
			cell.EnterEditMode();
			EditBox(grid).Text = "75";
			cell.ExitEditMode(false);
			Assert.Equal("75", newValue.ToString());
			Assert.Equal(3, table.Rows[0]["Qty"]);

			cancel = false;
			cell.ExitEditMode(false);
			Assert.Equal(75, table.Rows[0]["Qty"]);
		}

		[Fact]
		public void AVerticalPanOfThreeRowsHeightScrollsThreeRows()
		{
			DataTable table;
			UltraGrid grid = ShownGrid(out table);
			for (int i = 0; i < 40; i++)
				table.Rows.Add("Oak", i);
			grid.Refresh();
			RowScrollRegion rsr = grid.DisplayLayout.RowScrollRegions[0];
			UIElement rows = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowColRegionIntersectionUIElement));
			Point point = new Point(rows.Rect.X + 50, rows.Rect.Y + 100);

			// The finger moves up by three rows' height: the rows follow it, so the grid shows from the fourth row on.
			grid.Pan(point, -3 * grid.Rows[0].Height);
			Assert.Equal(3, rsr.ScrollPosition);
			Assert.Same(grid.Rows[3], rsr.VisibleRows[0].Row);

			grid.Pan(point, 2 * grid.Rows[0].Height + 5);
			Assert.Equal(1, rsr.ScrollPosition);

			// A middle-button pan, the pointer held below where it was pressed, scrolls down while it is held.
			Control control = grid;
			MethodInfo mouse = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
			mouse.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Middle, 1, point.X, point.Y, 0) });
			typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Middle, 0, point.X, point.Y + 50, 0) });
			DateTime end = DateTime.Now.AddMilliseconds(400);
			while (DateTime.Now < end)
				Application.DoEvents();
			mouse.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Middle, 1, point.X, point.Y + 50, 0) });
			Assert.True(rsr.ScrollPosition > 1);
		}

		[Fact]
		public void ScrollingARowRegionRaisesBeforeAndAfterRowRegionScroll()
		{
			DataTable table;
			UltraGrid grid = ShownGrid(out table);
			for (int i = 0; i < 40; i++)
				table.Rows.Add("Oak", i);
			grid.Refresh();
			RowScrollRegion rsr = grid.DisplayLayout.RowScrollRegions[0];
			bool cancel = true;
			int newPosition = -1, after = 0;
			grid.BeforeRowRegionScroll += (s, e) => { newPosition = e.NewState.ScrollPosition; e.Cancel = cancel; };
			grid.AfterRowRegionScroll += (s, e) => { Assert.Same(rsr, e.RowScrollRegion); after++; };

			rsr.ScrollPosition = 2;
			Assert.Equal(2, newPosition);
			Assert.Equal(0, rsr.ScrollPosition);
			Assert.Same(grid.Rows[0], rsr.VisibleRows[0].Row);

			cancel = false;
			rsr.ScrollPosition = 2;
			Assert.Equal(2, rsr.ScrollPosition);
			Assert.Equal(1, after);
		}

		private static TextBox EditBox(UltraGrid grid)
		{
			foreach (Control control in grid.Controls)
			{
				if (control is TextBox)
					return (TextBox)control;
			}

			return null;
		}
	}
}
