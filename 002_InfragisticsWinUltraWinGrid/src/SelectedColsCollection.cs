/*
 * Holds the selected column headers in the order they were added, in a list that grid code can
 * reach directly. Only grid code adds headers; any caller may read, test, remove or clear them.
 */
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The selected column headers.</summary>
	public class SelectedColsCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();

		public int Count
		{
			get { return this.list.Count; }
		}

		public ColumnHeader this[int index]
		{
			get { return (ColumnHeader)this.list[index]; }
		}

		public bool Contains(ColumnHeader item)
		{
			return this.list.Contains(item);
		}

		internal void Add(ColumnHeader item)
		{
			// A header already held is skipped, so Add never puts one in twice.
			if (!this.list.Contains(item))
				this.list.Add(item);
		}

		public void Remove(ColumnHeader item)
		{
			this.list.Remove(item);
		}

		public void Clear()
		{
			this.list.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
