using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The headers a column scroll region shows, left to right, band by band.</summary>
	public class VisibleHeadersCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();

		public int Count
		{
			get { return this.list.Count; }
		}

		public VisibleHeader this[int index]
		{
			get { return (VisibleHeader)this.list[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
