using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The row scroll regions of a layout.</summary>
	public class RowScrollRegionsCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();

		public int Count
		{
			get { return this.list.Count; }
		}

		public RowScrollRegion this[int index]
		{
			get { return (RowScrollRegion)this.list[index]; }
		}

		internal void DirtyAllVisibleRows()
		{
			foreach (RowScrollRegion rsr in this.list)
				rsr.DirtyVisibleRows();
		}

		private RowScrollRegion active;

		/// <summary>The region the keyboard and the grid's commands act on: the one last made active, else the first.</summary>
		internal RowScrollRegion Active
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
