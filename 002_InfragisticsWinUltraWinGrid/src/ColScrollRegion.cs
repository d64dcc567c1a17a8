using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column scroll region (declaration; scrolling comes with the grid's elements).</summary>
	public class ColScrollRegion : ScrollRegionBase
	{
		private ScrollBarInfo scrollBarInfo;

		internal ColScrollRegion(UltraGridLayout layout) : base(layout)
		{
		}

		/// <summary>The horizontal scroll bar (columns don't scroll yet, so it stays disabled).</summary>
		public ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if (null == this.scrollBarInfo)
					this.scrollBarInfo = new ScrollBarInfo(Orientation.Horizontal);

				return this.scrollBarInfo;
			}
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
