/*
 * Holds headers in a list, indexed and enumerated in the order Add was called, and finds the last
 * header not hidden.
 */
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

		/// <summary>The last header that shows, or null.</summary>
		internal HeaderBase LastVisibleHeader
		{
			get
			{
				// Scans from the end, so the first header found with HiddenResolved false is the
				// last that shows; an empty list skips the loop.
				for ( int i = this.list.Count - 1; i >= 0; i-- )
				{
					if ( !this[i].HiddenResolved )
						return this[i];
				}

				return null;
			}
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
