using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column scroll region: shows the bands' columns from its scroll position on, and scrolls them left and right in pixels.</summary>
	public class ColScrollRegion : ScrollRegionBase
	{
		private readonly VisibleHeadersCollection visibleHeaders = new VisibleHeadersCollection();
		private ScrollBarInfo scrollBarInfo;
		private int position;

		internal ColScrollRegion(UltraGridLayout layout) : base(layout)
		{
		}

		/// <summary>The horizontal scroll bar: a unit a pixel, a page the width the columns show in.</summary>
		public ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if (null == this.scrollBarInfo)
				{
					this.scrollBarInfo = new ScrollBarInfo(Orientation.Horizontal);
					this.scrollBarInfo.Scroll += this.OnScrollBarScroll;
				}

				return this.scrollBarInfo;
			}
		}

		/// <summary>How far the columns are scrolled to the left, in pixels.</summary>
		public int Position
		{
			get { return this.position; }
			set
			{
				int newPosition = Math.Max(0, Math.Min(this.GetTotalExtent() - this.ClippedExtent, value));

				if (newPosition == this.position)
					return;

				UltraGridBase grid = this.Layout.Grid;

				if (null != grid)
				{
					// The new state is a region at the new position; a cancel keeps this one where it is.
					ColScrollRegion newState = new ColScrollRegion(this.Layout);
					newState.Origin = this.Origin;
					newState.Extent = this.Extent;
					newState.position = newPosition;
					BeforeColRegionScrollEventArgs args = new BeforeColRegionScrollEventArgs(newState, this);
					grid.FireEvent(GridEventIds.BeforeColRegionScroll, args);

					if (args.Cancel)
						return;
				}

				// The cells move under the editor: the edit ends first.
				this.Layout.ExitEditModeHelper(true, true);
				this.position = newPosition;
				this.InitializeScrollBar();
				this.Layout.DirtyGridElement(true);

				if (null != grid)
					grid.FireEvent(GridEventIds.AfterColRegionScroll, new ColScrollRegionEventArgs(this));
			}
		}

		/// <summary>True for the rightmost region, beside which the rows' vertical scroll bars sit.</summary>
		private bool IsLast
		{
			get { return this.Index == this.Layout.ColScrollRegions.Count - 1; }
		}

		/// <summary>The width the columns show in: the extent, less the vertical scroll bar where it is the last and the rows show one.</summary>
		internal int ClippedExtent
		{
			get
			{
				bool verticalBar = this.IsLast && this.Layout.RowScrollRegions.Cast<RowScrollRegion>().Any(rsr => rsr.WillScrollbarBeShown());
				return Math.Max(0, this.Extent - (verticalBar ? this.Layout.VerticalScrollBarWidthResolved : 0));
			}
		}

		/// <summary>The headers that show in the region, left to right, band by band.</summary>
		public VisibleHeadersCollection VisibleHeaders
		{
			get
			{
				this.RegenerateVisibleHeaders();
				return this.visibleHeaders;
			}
		}

		/// <summary>Where the band's rows begin, from the left of the scrolled area.</summary>
		internal int GetBandOrigin(UltraGridBand band)
		{
			return band.GetOrigin(BandOrigin.PreRowArea);
		}

		/// <summary>The width of the band's rows: pre-row area, row selector and cells.</summary>
		internal int GetBandExtent(UltraGridBand band)
		{
			return band.GetExtent(BandOrigin.PreRowArea);
		}

		/// <summary>The width of the widest band, indent included: what the region scrolls over.</summary>
		internal int GetTotalExtent()
		{
			int extent = 0;

			foreach (UltraGridBand band in this.Layout.Bands)
			{
				if (!band.Hidden)
					extent = Math.Max(extent, this.GetBandOrigin(band) + this.GetBandExtent(band));
			}

			return extent;
		}

		/// <summary>The left and right of each visible column header in the scrolled area; a band's first takes in its pre-row area and row selector.</summary>
		private List<Tuple<HeaderBase, int, int>> GetHeaderSpans()
		{
			List<Tuple<HeaderBase, int, int>> spans = new List<Tuple<HeaderBase, int, int>>();

			foreach (UltraGridBand band in this.Layout.Bands)
			{
				if (band.Hidden)
					continue;

				int left = this.GetBandOrigin(band);
				int right = band.GetOrigin(BandOrigin.RowCellArea);

				foreach (HeaderBase header in band.OrderedColumnHeaders)
				{
					right += header.Column.Width;
					spans.Add(Tuple.Create(header, left, right));
					left = right;
				}
			}

			return spans;
		}

		/// <summary>True when the widest band is wider than the region (once it has a width); where it fits only beside no vertical bar, when the rows need one above this bar.</summary>
		internal bool WillScrollbarBeShown()
		{
			int total = this.GetTotalExtent();
			RowScrollRegionsCollection rowRegions = this.Layout.RowScrollRegions;

			if (total > this.Extent)
				return this.Extent > 0;

			if (0 == rowRegions.Count || !this.IsLast || total <= this.Extent - this.Layout.VerticalScrollBarWidthResolved)
				return false;

			RowScrollRegion last = rowRegions[rowRegions.Count - 1];
			return last.NeedsScrollbar(last.GetAvailableHeight() - this.Layout.HorizontalScrollBarHeightResolved);
		}

		/// <summary>Collects the headers whose columns show between the position and the right of the region.</summary>
		internal void RegenerateVisibleHeaders()
		{
			this.visibleHeaders.list.Clear();
			int right = this.position + this.ClippedExtent;

			foreach (Tuple<HeaderBase, int, int> span in this.GetHeaderSpans())
			{
				if (span.Item2 < right && span.Item3 > this.position || FixedState.None != span.Item1.FixedState)
					this.visibleHeaders.list.Add(new VisibleHeader(span.Item1));
			}
		}

		/// <summary>Sets the scroll bar to the widest band, the region's width and the position, which it keeps within them.</summary>
		internal void InitializeScrollBar()
		{
			ScrollBarInfo info = this.ScrollBarInfo;
			this.position = Math.Max(0, Math.Min(this.position, this.GetTotalExtent() - this.ClippedExtent));
			info.Minimum = 0;
			info.LargeChange = Math.Max(1, this.ClippedExtent);
			info.Maximum = Math.Max(0, this.GetTotalExtent() - 1);
			info.Value = this.position;
		}

		/// <summary>The bar scrolls the region: a line to the next column's edge, a page by the width; the bar then shows where the region went.</summary>
		private void OnScrollBarScroll(object sender, ScrollEventArgs e)
		{
			if (ScrollEventType.SmallIncrement == e.Type)
				this.Scroll(ColScrollAction.LineRight);
			else if (ScrollEventType.SmallDecrement == e.Type)
				this.Scroll(ColScrollAction.LineLeft);
			else
				this.Position = e.NewValue;

			e.NewValue = this.position;
		}

		/// <summary>Scrolls a column, a page, or to the far left or right.</summary>
		public void Scroll(ColScrollAction action)
		{
			switch (action)
			{
				case ColScrollAction.LineLeft:
				case ColScrollAction.LineRight:
					// A line goes to the edge of the next column to the left or right.
					int target = ColScrollAction.LineLeft == action ? 0 : this.GetTotalExtent();

					foreach (Tuple<HeaderBase, int, int> span in this.GetHeaderSpans())
					{
						if (ColScrollAction.LineLeft == action && span.Item2 < this.position)
							target = Math.Max(target, span.Item2);
						else if (ColScrollAction.LineRight == action && span.Item2 > this.position)
							target = Math.Min(target, span.Item2);
					}

					this.Position = target;
					break;
				case ColScrollAction.PageLeft:
					this.Position = this.position - this.ClippedExtent;
					break;
				case ColScrollAction.PageRight:
					this.Position = this.position + this.ClippedExtent;
					break;
				case ColScrollAction.Left:
					this.Position = 0;
					break;
				case ColScrollAction.Right:
					this.Position = int.MaxValue;
					break;
			}
		}

		/// <summary>Splits the region in two: it keeps its left splitPosition pixels, and a new region to the right, scrolled as this one, takes the rest; null where that leaves a part too small or BeforeColRegionSplit cancels.</summary>
		public ColScrollRegion Split(int splitPosition)
		{
			ColScrollRegion region = new ColScrollRegion(this.Layout);
			region.position = this.position;
			return this.Split(splitPosition, region, GridEventIds.BeforeColRegionSplit, new BeforeColRegionSplitEventArgs(this, region)) ? region : null;
		}

		internal override bool BeforeRemoved()
		{
			return this.FireCancelled(GridEventIds.BeforeColRegionRemoved, new BeforeColRegionRemovedEventArgs(this));
		}

		internal override bool BeforeSize(ScrollRegionBase next)
		{
			return this.FireCancelled(GridEventIds.BeforeColRegionSize, new BeforeColRegionSizeEventArgs(this, (ColScrollRegion)next));
		}

		/// <summary>Scrolls the least that shows the header's column whole, or puts it at the left.</summary>
		public void ScrollHeaderIntoView(HeaderBase header, bool alignLeft)
		{
			foreach (Tuple<HeaderBase, int, int> span in this.GetHeaderSpans())
			{
				if (span.Item1 != header || FixedState.None != header.FixedState)
					continue;

				if (alignLeft || span.Item2 < this.position)
					this.Position = span.Item2;
				else if (span.Item3 > this.position + this.ClippedExtent)
					this.Position = Math.Min(span.Item2, span.Item3 - this.ClippedExtent);

				return;
			}
		}
	}
}
