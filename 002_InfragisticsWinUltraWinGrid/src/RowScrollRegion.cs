using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row scroll region: shows the rows from its scroll position down, and scrolls by whole rows.</summary>
	public class RowScrollRegion : ScrollRegionBase
	{
		private readonly VisibleRowsCollection visibleRows = new VisibleRowsCollection();
		private ScrollBarInfo scrollBarInfo;
		private int scrollPosition;
		private bool visibleRowsDirty = true;
		private int verifiedScrollableRowCountVersion;
		private bool scrollbarShown;
		private bool regenerating;

		internal RowScrollRegion(UltraGridLayout layout) : base(layout)
		{
		}

		/// <summary>The rows the region shows.</summary>
		public VisibleRowsCollection VisibleRows
		{
			get
			{
				if (this.visibleRowsDirty || this.verifiedScrollableRowCountVersion != this.Layout.ScrollableRowCountVersion)
					this.RegenerateVisibleRows();

				return this.visibleRows;
			}
		}

		/// <summary>The height the region has: the extent, or down to the bottom of the grid while none is set.</summary>
		internal int GetAvailableHeight()
		{
			UltraGridBase grid = this.Layout.Grid;
			int height = null == grid ? 0 : grid.ControlForGridDisplay.ClientSize.Height - this.Origin;
			return this.Extent > 0 ? Math.Min(this.Extent, height) : height;
		}

		/// <summary>The height the rows are shown in: the available height, less the horizontal scroll bar below the last region.</summary>
		internal int ClippedExtent
		{
			get
			{
				RowScrollRegionsCollection regions = this.Layout.RowScrollRegions;
				bool horizontalBar = regions[regions.Count - 1] == this && this.Layout.ColScrollRegions.Cast<ColScrollRegion>().Any(csr => csr.WillScrollbarBeShown());
				return this.GetAvailableHeight() - (horizontalBar ? this.Layout.HorizontalScrollBarHeightResolved : 0);
			}
		}

		/// <summary>The vertical scroll bar: one unit a row, a page the rows that fit.</summary>
		public ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if (null == this.scrollBarInfo)
				{
					this.scrollBarInfo = new ScrollBarInfo(Orientation.Vertical);
					this.scrollBarInfo.ValueChanged += this.OnScrollBarValueChanged;
				}

				return this.scrollBarInfo;
			}
		}

		/// <summary>The index of the first row shown among the scrollable rows.</summary>
		public int ScrollPosition
		{
			get { return this.scrollPosition; }
			set
			{
				this.VisibleRows.GetEnumerator();
				this.ScrollBarInfo.Value = value;
			}
		}

		private void OnScrollBarValueChanged(object sender, EventArgs e)
		{
			if (this.regenerating)
				return;

			UltraGridBase grid = this.Layout.Grid;

			if (null != grid)
			{
				// The new state is a region at the new position; a cancel puts the bar back.
				RowScrollRegion newState = new RowScrollRegion(this.Layout);
				newState.scrollPosition = this.scrollBarInfo.Value;
				BeforeRowRegionScrollEventArgs args = new BeforeRowRegionScrollEventArgs(newState, this);
				grid.FireEvent(GridEventIds.BeforeRowRegionScroll, args);

				if (args.Cancel)
				{
					this.regenerating = true;
					this.scrollBarInfo.Value = this.scrollPosition;
					this.regenerating = false;
					return;
				}
			}

			// The rows move under the editor: the edit ends first.
			this.Layout.ExitEditModeHelper(true, true);
			this.scrollPosition = this.scrollBarInfo.Value;
			this.RegenerateVisibleRows();

			this.Layout.DirtyGridElement(true);

			if (null != grid)
				grid.FireEvent(GridEventIds.AfterRowRegionScroll, new RowScrollRegionEventArgs(this));
		}

		/// <summary>The rows that scroll, top to bottom: each shown row, then the rows of its expanded child bands, between the rows collection's top and bottom special rows.</summary>
		internal List<UltraGridRow> GetScrollableRows()
		{
			List<UltraGridRow> rows = new List<UltraGridRow>();
			AddScrollableRows(this.Layout.Rows, rows);
			return rows;
		}

		/// <summary>The top rows (special rows among them) fixed at the top or bottom of the region.</summary>
		private List<UltraGridRow> GetFixedRows(FixedRowStyle location)
		{
			RowsCollection source = this.Layout.Rows;
			return null == source ? new List<UltraGridRow>() : source.GetRows(IncludeRowTypes.SpecialRows).Where(row => location == row.FixedResolvedLocation && !row.HiddenResolved).ToList();
		}

		private static void AddScrollableRows(RowsCollection source, List<UltraGridRow> rows)
		{
			if (null == source)
				return;

			rows.AddRange(source.GetTopSpecialRows().Where(row => FixedRowStyle.Default == row.FixedResolvedLocation));

			foreach (UltraGridRow row in source)
			{
				if (row.HiddenResolved || FixedRowStyle.Default != row.FixedResolvedLocation)
					continue;

				rows.Add(row);

				// A band in card view shows its rows as one card area: the first shown row stands for it, and cards don't expand.
				if (source.Band.CardView)
					break;

				if (row.Expanded && row.HasChildBandsAllocated)
				{
					bool collapsible = source.Layout.ViewStyleImpl.CanCollapseChildBands();

					// Where child bands collapse on their own, one collapsed or without rows shows its placeholder row, under its headers.
					foreach (UltraGridChildBand childBand in row.ChildBands)
					{
						if (collapsible && !childBand.Band.HiddenResolved && (!childBand.Expanded || null == childBand.Rows.GetFirstVisibleRow()))
							rows.Add(childBand.Rows.PlaceholderRow);
						else
							AddScrollableRows(childBand.Rows, rows);
					}
				}
			}

			rows.AddRange(source.GetBottomSpecialRows().Where(row => FixedRowStyle.Default == row.FixedResolvedLocation));
		}

		/// <summary>Lays out the rows from the scroll position down until the region is full, and sets the scroll bar to match.</summary>
		internal void RegenerateVisibleRows()
		{
			this.visibleRowsDirty = false;
			this.verifiedScrollableRowCountVersion = this.Layout.ScrollableRowCountVersion;

			int rowCount;
			int position;
			int fullyVisible = this.Fill(this.ClippedExtent, this.visibleRows.list, out rowCount, out position);

			this.scrollbarShown = position > 0 || position + fullyVisible < rowCount;
			this.regenerating = true;

			try
			{
				ScrollBarInfo info = this.ScrollBarInfo;
				info.Minimum = 0;
				info.LargeChange = Math.Max(1, fullyVisible);
				info.Maximum = Math.Max(0, rowCount - 1);
				info.Value = position;
				this.scrollPosition = info.Value;
			}
			finally
			{
				this.regenerating = false;
			}
		}

		/// <summary>True when the rows would not all show in a region of this height.</summary>
		internal bool NeedsScrollbar(int height)
		{
			int rowCount;
			int position;
			int fullyVisible = this.Fill(height, new ArrayList(), out rowCount, out position);
			return position > 0 || position + fullyVisible < rowCount;
		}

		/// <summary>Puts the visible rows that fit the height into the list: the rows fixed at the top, the scrolling rows, those fixed at the bottom; returns how many scrolling rows show whole.</summary>
		private int Fill(int height, ArrayList list, out int rowCount, out int position)
		{
			list.Clear();

			List<UltraGridRow> rows = this.GetFixedRows(FixedRowStyle.Top);
			int fixedTopCount = rows.Count;
			rows.AddRange(this.GetScrollableRows());
			List<UltraGridRow> fixedBottom = this.GetFixedRows(FixedRowStyle.Bottom);
			int top = 0;
			int lineTop = 0;
			int lineStart = 0;
			int fixedHeaders = 0;
			int fullyVisible = 0;
			ViewStyleBase viewStyle = this.Layout.ViewStyleImpl;
			int scrollBottom = height - fixedBottom.Sum(row => row.Height);
			rowCount = rows.Count - fixedTopCount;
			position = Math.Max(0, Math.Min(this.scrollPosition, rowCount - 1));

			foreach (UltraGridRow row in rows.Take(fixedTopCount).Concat(rows.Skip(fixedTopCount + position)))
			{
				VisibleRow above = 0 == list.Count ? null : (VisibleRow)list[list.Count - 1];

				// With multi-row tiers a row's first child row stands on its line, right of it; any other row starts a line below the rows so far.
				if (!viewStyle.HasMultiRowTiers || null == above || above.Row != row.ParentRow)
				{
					lineStart = list.Count;
					lineTop = top;
				}

				if (lineTop + fixedHeaders >= scrollBottom)
					break;

				VisibleRow vr = this.AddVisibleRow(list, row, lineTop);
				vr.HasHeader = ShowsHeaders(row, null == above ? null : above.Row);

				if (viewStyle.HasMultiRowTiers && vr.HasHeader && fixedTopCount + 1 == list.Count)
					vr.AttachParentHeaders();

				// The fixed headers of the bands in view go above the rows or below them: a row whose band adds to them so that they reach the bottom is left out.
				int withRow = viewStyle.GetFixedHeadersExtent(list, false) + viewStyle.GetFixedHeadersExtent(list, true);

				if (withRow > fixedHeaders && lineTop + withRow >= scrollBottom)
				{
					list.RemoveAt(list.Count - 1);
					break;
				}

				fixedHeaders = withRow;
				top = Math.Max(top, AlignLine(list, lineStart, lineTop));
			}

			int headersOnTop = viewStyle.GetFixedHeadersExtent(list, false);

			foreach (VisibleRow vr in list)
			{
				// A row that runs into the rows fixed at the bottom, or the headers fixed there, is cut off there.
				if (vr.GetTop() + vr.GetTotalHeight() + fixedHeaders > scrollBottom)
					vr.ClipBottomTo = scrollBottom - fixedHeaders - vr.GetTop();
				else if (FixedRowStyle.Default == vr.Row.FixedResolvedLocation)
					fullyVisible++;

				for (VisibleRow headed = vr; null != headed; headed = headed.AttachedHeadersRow)
					headed.SetTop(headed.GetTop() + headersOnTop);
			}

			top = scrollBottom - fixedHeaders + headersOnTop;

			foreach (UltraGridRow row in fixedBottom)
				top += this.AddVisibleRow(list, row, top).GetTotalHeight();

			return fullyVisible;
		}

		/// <summary>Lines up the rows of a line (from lineStart to the last) under its tallest headers, those attached to its rows among them; returns the line's bottom.</summary>
		private static int AlignLine(ArrayList list, int lineStart, int lineTop)
		{
			List<VisibleRow> line = list.Cast<VisibleRow>().Skip(lineStart).ToList();
			List<VisibleRow> headed = new List<VisibleRow>();

			foreach (VisibleRow vr in line)
			{
				for (VisibleRow attached = vr; null != attached; attached = attached.AttachedHeadersRow)
					headed.Add(attached);
			}

			int rowTop = lineTop + headed.Max(vr => vr.HeaderHeight);
			headed.ForEach(vr => vr.SetTop(rowTop - vr.HeaderHeight));
			return line.Max(vr => vr.GetTop() + vr.GetTotalHeight());
		}

		/// <summary>True when the row shows its band's headers, below the row above (null when it shows first), as the band's HeaderPlacement says; a bottom special row only when first.</summary>
		private static bool ShowsHeaders(UltraGridRow row, UltraGridRow above)
		{
			HeaderPlacement placement = row.Band.HeaderPlacementResolved;

			if (row.Band.Layout.ViewStyleImpl.BandHasFixedHeaders(row.Band))
				return false;

			if (null == above)
				return true;

			if (row.IsSpecialRow && !row.IsPlaceHolderRow && !row.ParentCollection.GetTopSpecialRows().Contains(row))
				return false;

			// On each break: below a row of another band, or a data row below a group-by row.
			if (HeaderPlacement.OncePerGroupedRowIsland != placement)
				return above.Band != row.Band || above.IsGroupByRow && !row.IsGroupByRow;

			// Once per grouped island: above its first row, the island starting with its top group-by rows.
			return !row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows) && !(row.ParentRow is UltraGridGroupByRow);
		}

		private VisibleRow AddVisibleRow(ArrayList list, UltraGridRow row, int top)
		{
			VisibleRow vr = new VisibleRow(this);
			vr.Initialize(FindParentVisibleRow(list, row.ParentRow), row);
			vr.SetTop(top);
			list.Add(vr);
			return vr;
		}

		/// <summary>The visible row of the parent row; a parent scrolled out of view still gets one (not shown), so the rows below know their ancestors.</summary>
		private VisibleRow FindParentVisibleRow(ArrayList list, UltraGridRow parentRow)
		{
			if (null == parentRow)
				return null;

			foreach (VisibleRow vr in list)
			{
				if (vr.Row == parentRow)
					return vr;
			}

			VisibleRow parent = new VisibleRow(this);
			parent.Initialize(this.FindParentVisibleRow(list, parentRow.ParentRow), parentRow);
			return parent;
		}

		internal void DirtyVisibleRows()
		{
			this.visibleRowsDirty = true;
		}

		/// <summary>True when there are more rows than fit, or the region is scrolled down.</summary>
		internal bool WillScrollbarBeShown()
		{
			this.VisibleRows.GetEnumerator();
			return this.scrollbarShown;
		}

		/// <summary>Adds the region's scroll bar to the parent when there are more rows than fit, taking it from the old elements if it is there.</summary>
		internal void AddScrollbarElement(UIElement parent, ArrayList oldElements)
		{
			if (!this.WillScrollbarBeShown())
				return;

			RowScrollbarUIElement element = null;

			foreach (UIElement old in oldElements)
			{
				if (old is RowScrollbarUIElement && ((RowScrollbarUIElement)old).RowScrollRegion == this)
					element = (RowScrollbarUIElement)old;
			}

			if (null == element)
			{
				element = new RowScrollbarUIElement(parent, this.ScrollBarInfo);
				element.initialize(this, this.ScrollBarInfo);
			}

			// The splitter box sits on top of the bar.
			int width = this.Layout.VerticalScrollBarWidthResolved;
			Rectangle rect = new Rectangle(parent.Rect.Right - width, this.Origin, width, this.ClippedExtent);
			SplitterUIElement.Add(parent, oldElements, this, true, new Rectangle(rect.X, rect.Y, width, SplitterWidth));
			element.Rect = new Rectangle(rect.X, rect.Y + SplitterWidth, width, rect.Height - SplitterWidth);
			parent.ChildElements.Add(element);
		}

		/// <summary>Splits the region in two: it keeps its top splitPosition pixels, and a new region below, scrolled as this one, takes the rest; null where that leaves a part too small or BeforeRowRegionSplit cancels.</summary>
		public RowScrollRegion Split(int splitPosition)
		{
			RowScrollRegion region = new RowScrollRegion(this.Layout);
			region.scrollPosition = this.scrollPosition;
			return this.Split(splitPosition, region, GridEventIds.BeforeRowRegionSplit, new BeforeRowRegionSplitEventArgs(this, region)) ? region : null;
		}

		internal override bool BeforeRemoved()
		{
			return this.FireCancelled(GridEventIds.BeforeRowRegionRemoved, new BeforeRowRegionRemovedEventArgs(this));
		}

		internal override bool BeforeSize(ScrollRegionBase next)
		{
			return this.FireCancelled(GridEventIds.BeforeRowRegionSize, new BeforeRowRegionSizeEventArgs(this, (RowScrollRegion)next));
		}

		/// <summary>Scrolls by a line, a page, or to the top or bottom.</summary>
		public void Scroll(RowScrollAction action)
		{
			ScrollBarInfo info = this.ScrollBarInfo;
			this.RegenerateVisibleRows();

			switch (action)
			{
				case RowScrollAction.LineUp:
					info.PerformAction(ScrollBarAction.LineFirst);
					break;
				case RowScrollAction.LineDown:
					info.PerformAction(ScrollBarAction.LineLast);
					break;
				case RowScrollAction.PageUp:
					info.PerformAction(ScrollBarAction.PageFirst);
					break;
				case RowScrollAction.PageDown:
					info.PerformAction(ScrollBarAction.PageLast);
					break;
				case RowScrollAction.Top:
					info.PerformAction(ScrollBarAction.Top);
					break;
				case RowScrollAction.Bottom:
					info.PerformAction(ScrollBarAction.Bottom);
					break;
			}
		}

		/// <summary>Scrolls the least that shows the whole row.</summary>
		public void ScrollRowIntoView(UltraGridRow row)
		{
			int index = this.GetScrollableRows().IndexOf(row);

			if (index < 0)
				return;

			this.RegenerateVisibleRows();

			if (index < this.scrollPosition)
				this.ScrollPosition = index;

			while (index > this.scrollPosition && !this.IsFullyVisible(row))
			{
				int old = this.scrollPosition;
				this.ScrollPosition = old + 1;

				if (old == this.scrollPosition)
					break;
			}
		}

		private bool IsFullyVisible(UltraGridRow row)
		{
			foreach (VisibleRow vr in this.VisibleRows)
			{
				if (vr.Row == row)
					return vr.ClipBottomTo < 0;
			}

			return false;
		}

		/// <summary>Scrolls the cell's row into view, and its column in the column region.</summary>
		public void ScrollCellIntoView(UltraGridCell cell, ColScrollRegion csr)
		{
			this.ScrollRowIntoView(cell.Row);

			if (null != csr)
				csr.ScrollHeaderIntoView(cell.Column.Header, false);
		}
	}
}
