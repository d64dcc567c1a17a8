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

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
