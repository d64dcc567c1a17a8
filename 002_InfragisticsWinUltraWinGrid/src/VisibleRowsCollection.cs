using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The rows a row scroll region shows, top to bottom (empty until the grid's elements place rows).</summary>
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

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
