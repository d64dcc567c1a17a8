/*
 * Drives a combo bound to three customers on a shown form, with Id as value member and Name as
 * display member, through its value, keys, clicks and pan gestures. ShownCombo builds each
 * fixture. Press sends a key through the drop-down window's message preprocessing while the rows
 * are dropped down, and through the combo's protected OnKeyDown otherwise. Other protected
 * handlers are reached the same way by reflection. Event handlers append to a string, so the order
 * of drop-down and close-up events can be checked. The click test uses GridDrawTests.All to find a
 * dropped-down row's cell element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridComboTests
	{
		/// <summary>A shown form holding a combo of three customers, its value member the id and its display member the name.</summary>
		private static UltraCombo ShownCombo()
		{
			// Ids 1 to 3 follow row order, so a row's index plus one is its value, e.g. Rows[1]
			// holds 2, "Birch".
			DataTable customers = new DataTable();
			customers.Columns.Add("Id", typeof(int));
			customers.Columns.Add("Name", typeof(string));
			customers.Rows.Add(1, "Alder");
			customers.Rows.Add(2, "Birch");
			customers.Rows.Add(3, "Cedar");

			Form form = new Form { ClientSize = new Size(300, 200) };
			UltraCombo combo = new UltraCombo { Location = new Point(10, 10), Size = new Size(150, 21) };
			form.Controls.Add(combo);
			combo.DataSource = customers;
			combo.ValueMember = "Id";
			combo.DisplayMember = "Name";
			form.Show();
			return combo;
		}

		/// <summary>Presses a key in the combo, or with its rows dropped down in their window, as the user's key reaches it.</summary>
		private static void Press(UltraCombo combo, Keys keyData)
		{
			// The grid display control's parent is the window that holds the dropped-down rows;
			// another test casts it to ToolStripDropDown.
			Control dropDown = combo.ControlForGridDisplay.Parent;

			// When dropped down, the key data goes in the message's word parameter to the window's
			// PreProcessControlMessage. When closed, Control's protected OnKeyDown is invoked by
			// reflection on the combo with a KeyEventArgs.
			if (combo.IsDroppedDown)
			{
				Message m = Message.Create(dropDown.Handle, 0x100, (IntPtr)(int)keyData, IntPtr.Zero);
				dropDown.PreProcessControlMessage(ref m);
			}
			else
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { new KeyEventArgs(keyData) });
		}

		[Fact]
		public void ValueSelectsTheRowThatHoldsItAndTheTextShowsItsDisplayMember()
		{
			UltraCombo combo = ShownCombo();
			RowSelectedEventArgs selected = null;
			combo.RowSelected += (s, e) => selected = e;

			// Setting Value finds the row whose Id is 2, raises RowSelected for it and shows its
			// Name as text.
			combo.Value = 2;

			Assert.Same(combo.Rows[1], selected.Row);
			Assert.Equal("Birch", combo.Text);
			// No row holds Id 9, so the value does not take and reads back as null.
			combo.Value = 9;
			Assert.Null(combo.Value);
		}

		[Fact]
		public void KeysMoveTheRowAndDropDownAsTheKeyTableSaysInTheCombosState()
		{
			UltraCombo combo = ShownCombo();
			string events = "";
			bool cancel = true;
			// While cancel is true the handler cancels the drop-down, which is why the first F4
			// leaves the rows closed and adds no event.
			combo.BeforeDropDown += (s, e) => e.Cancel = cancel;
			combo.AfterDropDown += (s, e) => events += "down ";
			combo.AfterCloseUp += (s, e) => events += "up ";

			Press(combo, Keys.F4);
			Assert.False(combo.IsDroppedDown);
			cancel = false;

			// With the rows closed, Down picks the first row (Id 1). Down then Up return to it,
			// and End, as asserted, leaves it there.
			Press(combo, Keys.Down);
			Assert.Equal(1, combo.Value);
			Press(combo, Keys.Down);
			Press(combo, Keys.Up);
			Press(combo, Keys.End);
			Assert.Equal(1, combo.Value);

			// Once the rows are dropped down, End and Home do move to the last (Id 3) and first
			// (Id 1) rows.
			Press(combo, Keys.F4);
			Assert.True(combo.IsDroppedDown);
			Press(combo, Keys.End);
			Assert.Equal(3, combo.Value);
			Press(combo, Keys.Home);
			Assert.Equal(1, combo.Value);
			// Escape closes, Alt+Down opens again and Enter closes, which adds the second "down
			// up" pair to events.
			Press(combo, Keys.Escape);
			Press(combo, Keys.Alt | Keys.Down);
			Press(combo, Keys.Enter);

			Assert.False(combo.IsDroppedDown);
			Assert.Equal("down up down up ", events);
		}

		[Fact]
		public void ARefusedKeyLeavesTheKeysToTheFormAndAltDownOrAClickOnTheTextCloseTheRows()
		{
			UltraCombo combo = ShownCombo();
			string events = "";
			combo.AfterDropDown += (s, e) => events += "down ";
			combo.AfterCloseUp += (s, e) => events += "up ";
			Func<ToolStripDropDown> window = () => (ToolStripDropDown)combo.ControlForGridDisplay.Parent;
			Action click = () => typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, 10, 0) });

			// Down at the last row is refused; after Escape the combo has the focus and the window no longer holds the form's keys.
			click();
			// The click at (20, 10) on the text area dropped the rows down. End then goes to the
			// last row, and Escape closes, giving the first "down up" pair.
			Press(combo, Keys.End);
			Press(combo, Keys.Down);
			Press(combo, Keys.Escape);
			Application.DoEvents();
			Assert.True(combo.Focused);
			// Application's non-public static KeyboardCapture is read by reflection, and null
			// means no window holds the keys.
			Assert.Null(typeof(Application).GetProperty("KeyboardCapture", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));

			// Under Mono Alt, or a press on the text area, closes the rows before the combo gets that input, which leaves them closed.
			Press(combo, Keys.F4);
			// Each F4 here adds a down event and each Close an up event, while the later Alt+Down
			// and click add none; the final events string checks this.
			window().Close(ToolStripDropDownCloseReason.Keyboard);
			Press(combo, Keys.Alt | Keys.Down);
			Press(combo, Keys.F4);
			// The pointer is placed over the text area for the AppClicked close and set back to
			// where it was afterwards.
			Point pointer = Cursor.Position;
			Cursor.Position = combo.PointToScreen(new Point(20, 10));
			window().Close(ToolStripDropDownCloseReason.AppClicked);
			click();
			Cursor.Position = pointer;

			Assert.False(combo.IsDroppedDown);
			Assert.Equal("down up down up down up ", events);
			// A fresh mappings object loaded with its defaults is expected to hold exactly 18
			// entries.
			ComboKeyActionMappings mappings = new ComboKeyActionMappings();
			mappings.LoadDefaultMappings();
			Assert.Equal(18, mappings.Count);
		}

		[Fact]
		public void AClickOnADroppedDownRowSelectsItAndClosesTheRows()
		{
			UltraCombo combo = ShownCombo();
			Press(combo, Keys.F4);
			Control display = combo.ControlForGridDisplay;
			// The third row's cell element is found in the dropped-down layout's element tree, and
			// its centre becomes the mouse-down point on the display control.
			UIElement cell = GridDrawTests.All(combo.DisplayLayout.GetUIElement(true), new List<CellUIElement>()).Find(e => e.Row == combo.Rows[2]);
			Point center = new Point(cell.Rect.X + cell.Rect.Width / 2, cell.Rect.Y + cell.Rect.Height / 2);

			// A mouse-down alone selects the row, makes its Id 3 and Name "Cedar" the value and
			// text, and closes the rows.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(display, new object[] { new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0) });

			Assert.Equal(3, combo.Value);
			Assert.Equal("Cedar", combo.Text);
			Assert.True(combo.Rows[2].Selected);
			Assert.False(combo.IsDroppedDown);
		}

		[Fact]
		public void APanOverTheDroppedDownRowsScrollsThemAndKeepsThemDown()
		{
			UltraCombo combo = ShownCombo();
			// Nine more rows, Ids 4 to 12, make twelve, so the dropped-down list has rows to
			// scroll through.
			for (int id = 4; id <= 12; id++)
				((DataTable)combo.DataSource).Rows.Add(id, "Customer " + id);

			Press(combo, Keys.F4);
			// The gesture point lies 20 pixels right of and 5 pixels below the first row element's
			// top left corner.
			Point point = combo.Rows[0].GetUIElement().Rect.Location + new Size(20, 5);
			MethodInfo onGesture = typeof(UltraCombo).GetMethod("OnGesture", BindingFlags.Instance | BindingFlags.NonPublic);

			// A GestureStarting at the point comes before the pan. The pan's offset of minus two
			// row heights then scrolls two rows, so ScrollPosition becomes 2 while the rows stay
			// down.
			onGesture.Invoke(combo, new object[] { new GestureEventArgs(GestureEventIds.GestureStarting, point, Point.Empty) });
			onGesture.Invoke(combo, new object[] { new GestureEventArgs(GestureEventIds.Pan, point, new Point(0, -2 * combo.Rows[0].Height)) });

			Assert.Equal(2, combo.DisplayLayout.ActiveRowScrollRegion.ScrollPosition);
			Assert.True(combo.IsDroppedDown);
		}
	}
}
