using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The rows a row scroll region shows, top to bottom.</summary>
	public class VisibleRowsCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();

		public int Count
		{
			get { return this.list.Count; }
		}

		public VisibleRow this[int index]
		{
			get { return (VisibleRow)this.list[index]; }
		}

		/// <summary>The first (or, with first false, the last) visible row; the last one may be cut off by the region's bottom.</summary>
		internal VisibleRow GetFirstLastScrollableRow(bool first, bool fullyVisibleOnly)
		{
			return 0 == this.list.Count ? null : this[first ? 0 : this.list.Count - 1];
		}

		/// <summary>True when the row is one of the visible rows.</summary>
		internal bool HasAssociatedVisibleRow(UltraGridRow row)
		{
			foreach (VisibleRow vr in this.list)
			{
				if (vr.Row == row)
					return true;
			}

			return false;
		}

		public VisibleRowEnumerator GetEnumerator()
		{
			return new VisibleRowEnumerator(this.list.GetEnumerator());
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>Goes through the visible rows, typed.</summary>
		public class VisibleRowEnumerator : IEnumerator, System.IDisposable
		{
			private readonly IEnumerator inner;

			internal VisibleRowEnumerator(IEnumerator inner)
			{
				this.inner = inner;
			}

			public VisibleRow Current
			{
				get { return (VisibleRow)this.inner.Current; }
			}

			object IEnumerator.Current
			{
				get { return this.inner.Current; }
			}

			public bool MoveNext()
			{
				return this.inner.MoveNext();
			}

			public void Reset()
			{
				this.inner.Reset();
			}

			public void Dispose()
			{
			}
		}
	}
}
