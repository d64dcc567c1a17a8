using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the row and column scroll regions: a part of the grid that scrolls on its own.</summary>
	public abstract class ScrollRegionBase : KeyedSubObjectBase
	{
		/// <summary>The thickness of the splitter bar between two regions and of the splitter box on a scroll bar.</summary>
		internal const int SplitterWidth = 6;

		/// <summary>The least extent a region keeps: a split that leaves less is refused, and a splitter bar dragged nearer an edge removes that region.</summary>
		internal const int MinimumExtent = 16;

		private readonly UltraGridLayout layout;
		private int origin;
		private int extent;

		internal ScrollRegionBase(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		/// <summary>Where the region begins in the grid's client area, in pixels.</summary>
		public int Origin
		{
			get { return this.origin; }
			internal set { this.origin = value; }
		}

		/// <summary>How long the region is, in pixels.</summary>
		public int Extent
		{
			get { return this.extent; }
			internal set { this.extent = value; }
		}

		/// <summary>The region's place among the layout's regions of its kind.</summary>
		public int Index
		{
			get { return this.Regions.IndexOf(this); }
		}

		/// <summary>The layout's regions of this kind, in order.</summary>
		private ArrayList Regions
		{
			get { return this is ColScrollRegion ? this.layout.ColScrollRegions.list : this.layout.RowScrollRegions.list; }
		}

		/// <summary>The region after this one.</summary>
		internal ScrollRegionBase Next
		{
			get { return (ScrollRegionBase)this.Regions[this.Index + 1]; }
		}

		/// <summary>Lines the regions up from start, a splitter bar after each; the last takes what is left up to end.</summary>
		internal static void Arrange(IList regions, int start, int end)
		{
			for (int i = 0; i < regions.Count; i++)
			{
				ScrollRegionBase region = (ScrollRegionBase)regions[i];
				region.origin = start;

				if (i == regions.Count - 1)
					region.extent = Math.Max(0, end - start);

				start += region.extent + SplitterWidth;
			}
		}

		/// <summary>Raises the cancelable event on the layout's grid; true when a handler cancels it.</summary>
		internal bool FireCancelled(GridEventIds id, CancelEventArgs args)
		{
			if (null != this.layout.Grid)
				this.layout.Grid.FireEvent(id, args);

			return args.Cancel;
		}

		/// <summary>Puts the new region after this one, which keeps its first splitPosition pixels; false where a part would be too small or the event cancels.</summary>
		internal bool Split(int splitPosition, ScrollRegionBase region, GridEventIds id, CancelEventArgs args)
		{
			int rest = this.extent - splitPosition - SplitterWidth;

			if (splitPosition < MinimumExtent || rest < MinimumExtent || this.FireCancelled(id, args))
				return false;

			region.origin = this.origin + splitPosition + SplitterWidth;
			region.extent = rest;
			this.extent = splitPosition;
			this.Regions.Insert(this.Index + 1, region);
			this.OnRegionsChanged();
			return true;
		}

		/// <summary>Moves the splitter bar after this region by delta pixels: where it leaves either region too small that one is removed, else the two are sized, each after its cancelable event.</summary>
		internal void MoveSplitterBar(int delta)
		{
			ScrollRegionBase next = this.Next;

			if (this.extent + delta < MinimumExtent || next.extent - delta < MinimumExtent)
			{
				ScrollRegionBase removed = this.extent + delta < MinimumExtent ? this : next;

				if (removed.BeforeRemoved())
					return;

				// The region kept takes both extents and the bar between them.
				next.origin = this.origin;
				next.extent += this.extent + SplitterWidth;
				this.extent = next.extent;
				this.Regions.Remove(removed);
			}
			else
			{
				if (this.BeforeSize(next))
					return;

				this.extent += delta;
				next.origin += delta;
				next.extent -= delta;
			}

			this.OnRegionsChanged();
		}

		/// <summary>Raises the region's removed event; true when a handler cancels it.</summary>
		internal abstract bool BeforeRemoved();

		/// <summary>Raises the size event of this region and the next; true when a handler cancels it.</summary>
		internal abstract bool BeforeSize(ScrollRegionBase next);

		private void OnRegionsChanged()
		{
			this.layout.RowScrollRegions.DirtyAllVisibleRows();
			this.layout.DirtyGridElement(true);
		}
	}
}
