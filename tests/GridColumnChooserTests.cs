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
	public class GridColumnChooserTests
	{
		/// <summary>The element of the chooser row of the column with the key: its check box or its header.</summary>
		private static UIElement RowElement(ColumnChooserGrid list, string key, Type type)
		{
			UltraGridRow row = Enumerable.Range(0, list.Rows.Count).Select(i => list.Rows[i])
				.First(r => ((UltraGridColumnChooser.ColumnBandHolder)r.Cells["Value"].Value).Value is UltraGridColumn c && c.Key == key);
			return list.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowUIElement), row).GetDescendant(type);
		}

		/// <summary>The header element that a chooser row shows for its column.</summary>
		private static UIElement HeaderElement(ColumnChooserGrid list, int row)
		{
			return list.DisplayLayout.GetUIElement(true).GetDescendant(typeof(RowUIElement), list.Rows[row]).ChildElements
				.Cast<UIElement>().SelectMany(c => c.ChildElements.Cast<UIElement>().Prepend(c)).First(c => c.GetType().Name == "GridHeaderElement");
		}

		private static MouseEventArgs At(UIElement element)
		{
			Rectangle rect = element.Rect;
			return new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0);
		}

		private static void ClickCheckBox(ColumnChooserGrid list, string key)
		{
			MouseEventArgs e = At(RowElement(list, key, typeof(CheckBoxUIElement)));
			list.ControlUIElement.ProcessMouseDown(e);
			list.ControlUIElement.ProcessMouseUp(e);
		}

		/// <summary>A shown form with a grid of products and a chooser of its columns.</summary>
		private static UltraGrid ShownGrid(bool multiSelect, out ColumnChooserGrid list)
		{
			DataTable table = new DataTable("Products");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add("apple", 12m);

			Form form = new Form { ClientSize = new Size(500, 300) };
			UltraGrid grid = new UltraGrid { Dock = DockStyle.Fill };
			UltraGridColumnChooser chooser = new UltraGridColumnChooser { Dock = DockStyle.Right, Width = 150, MultiSelectEnabled = multiSelect };
			form.Controls.Add(grid);
			form.Controls.Add(chooser);
			grid.DataSource = table;
			chooser.SourceGrid = grid;
			form.Show();

			list = (ColumnChooserGrid)chooser.Controls[0];
			return grid;
		}

		/// <summary>Sends the chooser grid a user's input, as the control's own handlers get it.</summary>
		private static void Send(Control control, string handler, EventArgs e)
		{
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		[Fact]
		public void ChooserListsTheColumnsAndItsCheckBoxHidesAndShowsPrice()
		{
			UltraGrid grid = ShownGrid(false, out ColumnChooserGrid list);
			Assert.Equal("Name,Price", string.Join(",", Enumerable.Range(0, list.Rows.Count).Select(i => list.Rows[i].Cells["Value"].Value.ToString())));

			UltraGridColumn price = grid.DisplayLayout.Bands[0].Columns["Price"];
			GridDrawTests.Painted(grid);
			ClickCheckBox(list, "Price");
			Assert.True(price.Hidden);
			Assert.False(grid.DisplayLayout.Bands[0].Columns["Name"].Hidden);
			Assert.Equal(new[] { "Name" }, GridDrawTests.All(GridDrawTests.Painted(grid), new System.Collections.Generic.List<HeaderUIElement>()).ConvertAll(h => h.Header.Caption));

			ClickCheckBox(list, "Price");
			Assert.False(price.Hidden);

			// A double click on a row's header hides its column too, and the row's check box follows.
			UIElement header = HeaderElement(list, 1);
			list.ControlUIElement.ProcessDoubleClick(At(header));
			Assert.True(price.Hidden);
			Assert.Equal(CheckState.Unchecked, ((CheckBoxUIElement)RowElement(list, "Price", typeof(CheckBoxUIElement))).CheckState);
			grid.FindForm().Dispose();
		}

		private static void SendClick(ColumnChooserGrid list, string key)
		{
			MouseEventArgs e = At(RowElement(list, key, typeof(CheckBoxUIElement)));
			Send(list, "OnMouseDown", e);
			Send(list, "OnMouseUp", e);
			Send(list, "OnMouseClick", e);
		}

		[Fact]
		public void WithMultiSelectABoxTogglesOnceAndAfterCtrlAEachSelectedColumnFollowsTheFirst()
		{
			UltraGrid grid = ShownGrid(true, out ColumnChooserGrid list);
			SendClick(list, "Price");
			Assert.True(grid.DisplayLayout.Bands[0].Columns["Price"].Hidden);

			list.Rows[0].Activate();
			Send(list, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
			Assert.Equal(2, list.Selected.Rows.Count);
			SendClick(list, "Name");
			Assert.True(grid.DisplayLayout.Bands[0].Columns["Name"].Hidden);
			Assert.True(grid.DisplayLayout.Bands[0].Columns["Price"].Hidden);
			grid.FindForm().Dispose();
		}

		[Fact]
		public void DraggingAHiddenColumnFromTheChooserOntoAHeaderShowsItThere()
		{
			UltraGrid grid = ShownGrid(false, out ColumnChooserGrid list);
			UltraGridColumn price = grid.DisplayLayout.Bands[0].Columns["Price"];
			ClickCheckBox(list, "Price");
			Assert.True(price.Hidden);

			// Press on the chooser's Price header, move onto the left half of the grid's Name header and release there.
			DragToName(grid, list, false);
			Assert.False(price.Hidden);
			Assert.Equal(0, price.Header.VisiblePosition);
			Assert.Equal(SortIndicator.None, price.SortIndicator);
			grid.FindForm().Dispose();
		}

		/// <summary>Drags the chooser's Price header onto the left or right half of the grid's Name header.</summary>
		private static void DragToName(UltraGrid grid, ColumnChooserGrid list, bool rightHalf)
		{
			UIElement name = grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(HeaderUIElement), grid.DisplayLayout.Bands[0].Columns["Name"].Header);
			Point drop = list.PointToClient(grid.PointToScreen(new Point(name.Rect.X + name.Rect.Width / (rightHalf ? 4 : 2) * (rightHalf ? 3 : 1) - 2, name.Rect.Y + 5)));
			MouseEventArgs over = new MouseEventArgs(MouseButtons.Left, 0, drop.X, drop.Y, 0);
			UIElement header = HeaderElement(list, 1);
			Send(list, "OnMouseDown", At(header));
			Send(list, "OnMouseMove", At(header));
			Send(list, "OnMouseMove", over);
			Send(list, "OnMouseUp", over);
		}

		[Fact]
		public void WithMultiSelectDraggingARowCarriesEverySelectedColumn()
		{
			UltraGrid grid = ShownGrid(true, out ColumnChooserGrid list);
			UltraGridColumn price = grid.DisplayLayout.Bands[0].Columns["Price"];
			price.Hidden = true;
			list.Rows[0].Activate();
			Send(list, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));

			// Name and Price are dragged onto Name's right half: Name stays, Price shows after it.
			DragToName(grid, list, true);
			Assert.False(price.Hidden);
			Assert.Equal(1, price.Header.VisiblePosition);
			Assert.Equal(2, list.Selected.Rows.Count);
			grid.FindForm().Dispose();
		}

		[Fact]
		public void WithMultiSelectAClickOnAHeaderSelectsItsRowAndOneOnABoxLeavesTheSelection()
		{
			UltraGrid grid = ShownGrid(true, out ColumnChooserGrid list);
			MouseEventArgs e = At(HeaderElement(list, 0));
			Send(list, "OnMouseDown", e);
			Send(list, "OnMouseUp", e);
			Assert.Equal(new[] { list.Rows[0] }, list.Selected.Rows.Cast<UltraGridRow>());

			// The box's cell gives no item to select, so Price alone hides and Name's row stays selected.
			SendClick(list, "Price");
			Assert.True(grid.DisplayLayout.Bands[0].Columns["Price"].Hidden);
			Assert.False(grid.DisplayLayout.Bands[0].Columns["Name"].Hidden);
			Assert.Equal(new[] { list.Rows[0] }, list.Selected.Rows.Cast<UltraGridRow>());
			grid.FindForm().Dispose();
		}
	}
}
