/*
 * Holds the selected cells in the order they were added, in a list that grid code can reach
 * directly. Add is internal, so outside code can only read, test, remove or clear cells.
 */
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The selected cells.</summary>
	public class SelectedCellsCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();

		public int Count
		{
			get { return this.list.Count; }
		}

		public UltraGridCell this[int index]
		{
			get { return (UltraGridCell)this.list[index]; }
		}

		public bool Contains(UltraGridCell item)
		{
			return this.list.Contains(item);
		}

		internal void Add(UltraGridCell item)
		{
			// A cell already held is not added again, so Count never counts one twice.
			if (!this.list.Contains(item))
				this.list.Add(item);
		}

		public void Remove(UltraGridCell item)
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
