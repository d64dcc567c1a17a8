/*
 * Checks the grid's accessibility in both forms: the WinForms AccessibleObject tree and the UI
 * Automation provider fragments. Shown builds and shows a real form with a bound grid, and pumps
 * messages so that layout and UI elements exist before anything is looked up. Each test disposes
 * that form through using. Find takes a UI element of a given type from under the layout's root
 * element, and Property reads a provider property by its id. The tests walk to rows, cells,
 * headers, card labels, summaries and scroll bars, and compare the objects they reach by identity.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridAccessibilityTests
	{
		/// <summary>A shown form with a 300 x 200 grid bound to rowCount rows of one column, with the summaries given over it.</summary>
		private static Form Shown(int rowCount, out UltraGrid grid, params SummaryType[] summaries)
		{
			DataTable table = new DataTable("Items");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Qty", typeof(int));

			// Row i holds "Item i" in Name and i in Qty.
			for (int i = 0; i < rowCount; i++)
				table.Rows.Add("Item " + i, i);

			Form form = new Form();
			grid = new UltraGrid();
			grid.Bounds = new Rectangle(0, 0, 300, 200);
			form.Controls.Add(grid);
			grid.DataSource = table;

			// Each summary is keyed by its type's name and computed over the Name column.
			foreach (SummaryType summary in summaries)
				grid.DisplayLayout.Bands[0].Summaries.Add(summary.ToString(), summary, grid.DisplayLayout.Bands[0].Columns["Name"]);

			form.Show();
			// Pumping messages after Show lays the grid out, so element rectangles are real.
			Application.DoEvents();
			return form;
		}

		private static T Find<T>(UltraGrid grid) where T : UIElement
		{
			// GetUIElement(true) brings the root element up to date before its first descendant of
			// type T is taken.
			return (T)grid.DisplayLayout.GetUIElement(true).GetDescendant(typeof(T));
		}

		private static object Property(IRawElementProviderSimple provider, AutomationPropertyIds id)
		{
			return provider.GetPropertyValue((int)id);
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
				// The row's name is fixed text, while its Value is the row's Description.
				Assert.Equal("AccessibleName_Row", row.Name);
				Assert.Equal("first", row.Value);
				Assert.Same(rows, row.Parent);
				// Next from the first row gives child 2, which is the second row.
				Assert.Same(rows.GetChild(2), row.Navigate(AccessibleNavigation.Next));
			}
		}

		[Fact]
		public void ARowsCellsNameTheirColumnGiveTheirTextAndNavigateToTheirNeighbours()
		{
			UltraGrid grid;

			using (Shown(2, out grid))
			{
				AccessibleObject row = grid.Rows[0].AccessibilityObject;
				AccessibleObject name = row.GetChild(0);
				AccessibleObject qty = row.GetChild(1);

				Assert.Equal(AccessibleRole.Cell, name.Role);
				Assert.Equal("Name", name.Name);
				Assert.Equal("Item 0", name.Value);
				Assert.Same(row, name.Parent);
				Assert.Same(qty, name.Navigate(AccessibleNavigation.Next));
				Assert.Same(name, qty.Navigate(AccessibleNavigation.Left));
				// Next and Left move within the row, and Down moves to the same column in the next
				// row.
				Assert.Same(grid.Rows[1].Cells["Name"].AccessibilityObject, name.Navigate(AccessibleNavigation.Down));
				// Bounds is the cell element's rectangle in screen coordinates.
				Assert.Equal(grid.RectangleToScreen(grid.Rows[0].Cells["Qty"].GetUIElement(null, null).Rect), qty.Bounds);

				// The value is written where the cell can be edited, as the column's type.
				qty.Value = "7";
				// The text "7" is stored as the int 7, the Qty column's type.
				Assert.Equal(7, grid.Rows[0].Cells["Qty"].Value);
				grid.DisplayLayout.Bands[0].Columns["Qty"].CellActivation = Activation.NoEdit;
				qty.Value = "9";
				// Once the column cannot be edited, writing "9" is ignored.
				Assert.Equal("7", qty.Value);
			}
		}

		[Fact]
		public void TheShownRowScrollbarIsTheLastChildOfTheRows()
		{
			UltraGrid grid;

			using (Shown(50, out grid))
			{
				AccessibleObject rows = grid.AccessibilityObject.GetChild(0);

				// Fifty rows overflow the 200-pixel-high grid, so a row scroll bar appears, and it
				// is listed last.
				Assert.Equal(AccessibleRole.ScrollBar, rows.GetChild(rows.GetChildCount() - 1).Role);
			}
		}
	
		[Fact]
		public void TheCardScrollBarIsListedAfterTheCardsAndMergedLabelsBeforeThem()
		{
			UltraGrid grid;

			using (Shown(6, out grid))
			{
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				band.RowLayoutStyle = RowLayoutStyle.CardView;
				band.CardSettings.Style = CardStyle.MergedLabels;
				// The scroll bar is taken from under the card area element.
				AccessibleObject bar = Find<CardAreaUIElement>(grid).GetDescendant(typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)).AccessibilityInstance;
				AccessibleObject rows = grid.AccessibilityObject.GetChild(0);
				RowColRegionIntersectionUIElement area = Find<RowColRegionIntersectionUIElement>(grid);

				Assert.Equal(AccessibleRole.ScrollBar, bar.Role);
				Assert.Same(bar, rows.GetChild(rows.GetChildCount() - 1));
				Assert.Same(bar, area.AccessibilityInstance.Navigate(AccessibleNavigation.LastChild));
				// Hit-testing the bar's centre in screen coordinates returns the bar itself.
				Assert.Same(bar, area.AccessibilityInstance.HitTest(bar.Bounds.X + bar.Bounds.Width / 2, bar.Bounds.Y + bar.Bounds.Height / 2));

				// The rows area's first child is followed by the card label area.
				IRawElementProviderFragment labels = area.UIAutomationProvider.Navigate(NavigateDirection.FirstChild).Navigate(NavigateDirection.NextSibling);
				Assert.Equal("CardLabelArea", Property(labels, AutomationPropertyIds.AutomationId));
				Assert.Equal(grid.RectangleToScreen(Find<CardLabelAreaUIElement>(grid).Rect), Property(labels, AutomationPropertyIds.BoundingRectangle));
				Assert.Equal("Name", Property(labels.Navigate(NavigateDirection.FirstChild), AutomationPropertyIds.Name));
				// After the label area comes the first card, named by its first cell.
				Assert.Equal("Item 0", Property(labels.Navigate(NavigateDirection.NextSibling), AutomationPropertyIds.Name));
			}
		}

		[Fact]
		public void TheRowsAreaLeadsToItsFirstAndLastRowsAndHitTestsARow()
		{
			UltraGrid grid;

			using (Shown(3, out grid))
			{
				AccessibleObject area = Find<RowColRegionIntersectionUIElement>(grid).AccessibilityInstance;

				Assert.Same(grid.Rows[0].AccessibilityObject, area.Navigate(AccessibleNavigation.FirstChild));
				Assert.Same(grid.Rows[2].AccessibilityObject, area.Navigate(AccessibleNavigation.LastChild));
				// Rows are reached by navigation, not by index, so GetChild(0) gives null.
				Assert.Null(area.GetChild(0));
				Assert.Equal(AccessibleStates.Selectable, area.State);

				Rectangle row = grid.RectangleToScreen(grid.Rows[1].GetUIElement().Rect);
				Assert.Same(grid.Rows[1].AccessibilityObject, area.HitTest(row.X + row.Width / 2, row.Y + row.Height / 2));
				// A point five pixels below the grid's client area hits nothing.
				Assert.Null(area.HitTest(row.X, grid.RectangleToScreen(grid.ClientRectangle).Bottom + 5));
			}
		}

		[Fact]
		public void TheRowsAreaProviderLeadsPastTheHeadersToTheFirstRowAndFindsARowByItsCellValue()
		{
			UltraGrid grid;

			using (Shown(3, out grid))
			{
				IRawElementProviderFragment area = Find<RowColRegionIntersectionUIElement>(grid).UIAutomationProvider;
				IRawElementProviderFragment headers = area.Navigate(NavigateDirection.FirstChild);
				IRawElementProviderFragment first = headers.Navigate(NavigateDirection.NextSibling);

				Assert.Equal(System.Windows.Automation.ControlType.Header.Id, Property(headers, AutomationPropertyIds.ControlType));
				// A row is named by its first cell's text.
				Assert.Equal("Item 0", Property(first, AutomationPropertyIds.Name));
				Assert.Same(area, first.Navigate(NavigateDirection.Parent));

				IItemContainerProvider container = (IItemContainerProvider)area.GetPatternProvider((int)AutomationPatternIds.ItemContainerPatternId);
				// The search starts after the element given. From the first row it reaches Item 2,
				// whose AutomationId is its index, 2.
				IRawElementProviderFragment found = (IRawElementProviderFragment)container.FindItemByProperty(first, (int)AutomationPropertyIds.Name, "Item 2");

				Assert.Equal("2", Property(found, AutomationPropertyIds.AutomationId));
				// Searching for Item 1 from Item 2 finds nothing, because the search does not go
				// back. Starting at the headers, AutomationId 2 is not found either.
				Assert.Null(container.FindItemByProperty(found, (int)AutomationPropertyIds.Name, "Item 1"));
				Assert.Null(container.FindItemByProperty(headers, (int)AutomationPropertyIds.AutomationId, "2"));

				IRawElementProviderFragment cell = found.Navigate(NavigateDirection.FirstChild);
				Assert.Equal("Name", Property(cell, AutomationPropertyIds.Name));
				Assert.Equal("Item 2", ((IValueProvider)cell.GetPatternProvider((int)AutomationPatternIds.ValuePatternId)).Value);
			}
		}
	
		[Fact]
		public void TheSummaryFooterProviderGivesEachValueWithItsText()
		{
			UltraGrid grid;

			using (Shown(3, out grid, SummaryType.Count, SummaryType.Maximum))
			{

				IRawElementProviderFragment footer = Find<SummaryFooterUIElement>(grid).UIAutomationProvider;
				// The footer's children follow the order in which the summaries were added: Count,
				// then Maximum.
				IRawElementProviderFragment count = footer.Navigate(NavigateDirection.FirstChild);
				IRawElementProviderFragment last = count.Navigate(NavigateDirection.NextSibling);

				Assert.Same(footer, last.Navigate(NavigateDirection.Parent));
				// The fragment reached by navigation is the same object as the provider of the
				// footer's second child element.
				Assert.Same(last, Find<SummaryValueUIElement>(grid).Parent.ChildElements[1].UIAutomationProvider);
				Assert.Equal(grid.Rows.SummaryValues["Maximum"].SummaryText, ((IValueProvider)last.GetPatternProvider((int)AutomationPatternIds.ValuePatternId)).Value);
				Assert.Null(last.Navigate(NavigateDirection.NextSibling));
			}
		}
	
		[Fact]
		public void TheRowsAreaProviderScrollsTheRowsALineDownAndBackToTheTop()
		{
			UltraGrid grid;

			using (Shown(50, out grid))
			{
				IScrollProvider scroll = (IScrollProvider)Find<RowColRegionIntersectionUIElement>(grid).UIAutomationProvider.GetPatternProvider((int)AutomationPatternIds.ScrollPatternId);
				RowScrollRegion rsr = grid.DisplayLayout.RowScrollRegions[0];

				Assert.True(scroll.VerticallyScrollable);
				// A small vertical increment moves the first shown row down by one.
				scroll.Scroll(System.Windows.Automation.ScrollAmount.NoAmount, System.Windows.Automation.ScrollAmount.SmallIncrement);
				Assert.Equal(1, rsr.ScrollPosition);

				// A horizontal value of -1 is the UI Automation value for no scroll, and a
				// vertical 0 returns to the top.
				scroll.SetScrollPercent(-1, 0);
				Assert.Equal(0, rsr.ScrollPosition);
			}
		}

		[Fact]
		public void TheRowsAreaProviderGivesGroupByRowsNamedByTheirDescriptionWithTheirRowsUnderThem()
		{
			UltraGrid grid;

			using (Shown(2, out grid))
			{
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
				// Grouping by Name in descending order puts the Item 1 group first, so Rows[0] is
				// that group row.
				band.SortedColumns.Add(band.Columns["Name"], true, true);
				grid.Rows[0].Expanded = true;

				IRawElementProviderFragment area = Find<RowColRegionIntersectionUIElement>(grid).UIAutomationProvider;
				IItemContainerProvider container = (IItemContainerProvider)area.GetPatternProvider((int)AutomationPatternIds.ItemContainerPatternId);
				// A null start element searches from the beginning. Each group name ends with the
				// number of rows in the group.
				Assert.NotNull(container.FindItemByProperty(null, (int)AutomationPropertyIds.Name, "GroupByRowDescription Name Item 0 1"));
				IRawElementProviderFragment group = area.Navigate(NavigateDirection.FirstChild).Navigate(NavigateDirection.NextSibling);
				Assert.Equal("GroupByRowDescription Name Item 1 1", Property(group, AutomationPropertyIds.Name));
				Assert.Equal("GroupByRowDescription Name Item 0 1", Property(group.Navigate(NavigateDirection.NextSibling), AutomationPropertyIds.Name));

				// A group's first child is a rows island that holds its rows.
				IRawElementProviderFragment island = group.Navigate(NavigateDirection.FirstChild);
				IRawElementProviderFragment row = island.Navigate(NavigateDirection.LastChild);
				// The grouped Name column hides, so the row is named by its Qty.
				Assert.Equal("1", Property(row, AutomationPropertyIds.Name));
				Assert.Same(group, island.Navigate(NavigateDirection.Parent));
			}
		}

		[Fact]
		public void TheRowsAreaTellsUIAutomationClientsOfAnExpandedRowTheActiveRowAndACellsValue()
		{
			UltraGrid grid;

			using (Shown(2, out grid))
			{
				IRawElementProviderFragment area = Find<RowColRegionIntersectionUIElement>(grid).UIAutomationProvider;
				List<string> received = new List<string>();
				System.Action<IRawElementProviderSimple, int, object, object> handler = (provider, id, oldValue, newValue) =>
				{
					// Automation events are raised through a static event, so only those raised by
					// the rows area's provider are kept.
					if (provider == area)
						received.Add(id + " " + oldValue + " " + newValue);
				};

				AutomationInteropProvider.AutomationEvent += handler;
				try
				{
					grid.Rows[1].Expanded = true;
					grid.ActiveRow = grid.Rows[1];
					grid.Rows[1].Cells["Qty"].Value = 7;
				}
				finally
				{
					// Removing the handler in finally keeps a failing step from leaving it
					// attached to the static event.
					AutomationInteropProvider.AutomationEvent -= handler;
				}

				// The three events arrive in the order of the steps: the expansion from Collapsed
				// to Expanded, the active row change with empty old and new parts, and Qty going
				// from 1 to 7.
				Assert.Equal(new[] { "30070 Collapsed Expanded", "20005  ", "30045 1 7" }, received);
			}
		}
	}
}
