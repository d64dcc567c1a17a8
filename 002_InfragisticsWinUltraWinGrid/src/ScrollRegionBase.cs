using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the row and column scroll regions: a part of the grid that scrolls on its own.</summary>
	public class ScrollRegionBase : KeyedSubObjectBase
	{
		private readonly UltraGridLayout layout;
		private int position;
		private int extent;

		internal ScrollRegionBase(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		/// <summary>Where the region begins on the grid, in pixels.</summary>
		public int Position
		{
			get { return this.position; }
			set { this.position = value; }
		}

		/// <summary>How long the region is, in pixels.</summary>
		public int Extent
		{
			get { return this.extent; }
			set { this.extent = value; }
		}
	}
}
