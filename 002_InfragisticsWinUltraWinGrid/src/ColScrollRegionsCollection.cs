using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The column scroll regions of a layout.</summary>
	public class ColScrollRegionsCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();

		public int Count
		{
			get { return this.list.Count; }
		}

		public ColScrollRegion this[int index]
		{
			get { return (ColScrollRegion)this.list[index]; }
		}

		/// <summary>InitializeMetrics runs through at once, so the regions are never caught midway.</summary>
		internal bool InitializingMetrics
		{
			get { return false; }
		}

		/// <summary>Sets the regions' extents from the grid's width; the last region takes what the others leave.</summary>
		internal void InitializeMetrics()
		{
			if (this.list.Count > 0)
			{
				UltraGridBase grid = this[0].Layout.Grid;
				ScrollRegionBase.Arrange(this.list, 0, null == grid ? 0 : grid.ControlForGridDisplay.ClientSize.Width);
			}
		}

		/// <summary>The regions keep no widths of their own to drop: the bands' widths are read each time the data area places them.</summary>
		internal void DirtyMetrics()
		{
		}

		private ColScrollRegion active;

		/// <summary>The region the keyboard and the grid's commands act on: the one last made active, else the first.</summary>
		internal ColScrollRegion Active
		{
			get { return this.list.Contains(this.active) ? this.active : this[0]; }
			set { this.active = value; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
