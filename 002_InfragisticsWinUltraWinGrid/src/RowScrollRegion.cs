using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row scroll region (declaration; scrolling comes with the grid's elements).</summary>
	public class RowScrollRegion : ScrollRegionBase
	{
		private readonly VisibleRowsCollection visibleRows = new VisibleRowsCollection();

		internal RowScrollRegion(UltraGridLayout layout) : base(layout)
		{
		}

		/// <summary>The rows the region shows.</summary>
		public VisibleRowsCollection VisibleRows
		{
			get { return this.visibleRows; }
		}
	}
}
