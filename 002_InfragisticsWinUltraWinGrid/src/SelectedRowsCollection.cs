using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The selected rows; a change repaints their grid.</summary>
	public class SelectedRowsCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();

		public int Count
		{
			get { return this.list.Count; }
		}

		public UltraGridRow this[int index]
		{
			get { return (UltraGridRow)this.list[index]; }
		}

		public bool Contains(UltraGridRow item)
		{
			return this.list.Contains(item);
		}

		internal void Add(UltraGridRow item)
		{
			if (!this.list.Contains(item))
			{
				this.list.Add(item);
				item.Layout.DirtyGridElement();
			}
		}

		public void Remove(UltraGridRow item)
		{
			this.list.Remove(item);
			item.Layout.DirtyGridElement();
		}

		public void Clear()
		{
			foreach (UltraGridRow row in this.list)
				row.Layout.DirtyGridElement();

			this.list.Clear();
		}

		internal void InternalClear()
		{
			this.list.Clear();
		}

		internal void AddRange(UltraGridRow[] rows)
		{
			foreach (UltraGridRow row in rows)
				this.Add(row);
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
