using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The headers a column scroll region shows, left to right, band by band.</summary>
	public class VisibleHeadersCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
