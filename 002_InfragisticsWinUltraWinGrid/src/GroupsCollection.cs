/*
 * Keeps a band's groups in an ArrayList in order, and positions are list indices. Add appends a
 * new group for any key, even one already in use, so Exists only tells whether at least one group
 * has the key. Move takes a group out and puts it back at a clamped index.
 */
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The groups of a band.</summary>
	public class GroupsCollection : IEnumerable
	{
		private UltraGridBand band;
		private ArrayList list = new ArrayList( );

		internal GroupsCollection( UltraGridBand band )
		{
			this.band = band;
		}

		public UltraGridBand Band
		{
			get { return this.band; }
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public UltraGridGroup this[int index]
		{
			get { return (UltraGridGroup)this.list[index]; }
		}

		internal int IndexOf( UltraGridGroup group )
		{
			return this.list.IndexOf( group );
		}

		/// <summary>True when a group has the key.</summary>
		public bool Exists( string key )
		{
			foreach ( UltraGridGroup group in this.list )
			{
				// Keys compare with string equality, which is ordinal and case-sensitive.
				if ( group.Key == key )
					return true;
			}

			return false;
		}

		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		public UltraGridGroup Add( string key )
		{
			UltraGridGroup group = new UltraGridGroup( this, key );
			this.list.Add( group );
			return group;
		}

		/// <summary>Puts the group at the index, kept within the collection.</summary>
		internal void Move( UltraGridGroup group, int index )
		{
			this.list.Remove( group );
			// The clamp uses the count after removal: with 4 groups, moving one to 9 puts it at
			// index 3, the end, and moving one to -2 puts it first.
			this.list.Insert( System.Math.Max( 0, System.Math.Min( index, this.list.Count ) ), group );
		}
	}
}
