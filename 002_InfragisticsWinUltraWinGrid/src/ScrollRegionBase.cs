using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the row and column scroll regions: a part of the grid that scrolls on its own.</summary>
	public class ScrollRegionBase : KeyedSubObjectBase
	{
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
			get { return this is ColScrollRegion ? this.layout.ColScrollRegions.list.IndexOf(this) : this.layout.RowScrollRegions.list.IndexOf(this); }
		}
	}
}
