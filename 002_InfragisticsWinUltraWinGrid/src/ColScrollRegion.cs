using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column scroll region (declaration; scrolling comes with the grid's elements).</summary>
	public class ColScrollRegion : ScrollRegionBase
	{
		internal ColScrollRegion(UltraGridLayout layout) : base(layout)
		{
		}

		/// <summary>The region's extent inside the grid's client area.</summary>
		internal int ClippedExtent
		{
			get
			{
				UltraGridBase grid = this.Layout.Grid;
				return null == grid ? this.Extent : Math.Min(this.Extent, grid.ControlForGridDisplay.ClientSize.Width - this.Position);
			}
		}
	}
}
