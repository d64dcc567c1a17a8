using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Headers in the order they show.</summary>
	public class HeadersCollection : IEnumerable
	{
		private ArrayList list = new ArrayList( );

		public int Count
		{
			get { return this.list.Count; }
		}

		public HeaderBase this[int index]
		{
			get { return (HeaderBase)this.list[index]; }
		}

		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		internal void Add( HeaderBase header )
		{
			this.list.Add( header );
		}
	}
}
