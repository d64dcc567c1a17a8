using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The columns a band sorts or groups by, group-by columns first, in order; each change re-sorts the band's rows.</summary>
	public class SortedColumnsCollection : IEnumerable
	{
		private UltraGridBand band;
		private ArrayList list = new ArrayList( );
		private int groupByCount;

		internal SortedColumnsCollection( UltraGridBand band )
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

		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)this.list[index]; }
		}

		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		/// <summary>How many of the leading columns group the rows.</summary>
		public int GroupBySortColumnsCount
		{
			get { return this.groupByCount; }
		}

		internal UltraGridColumn LastGroupByColumn
		{
			get { return this.groupByCount > 0 ? this[this.groupByCount - 1] : null; }
		}

		internal bool IsGroupByColumn( UltraGridColumn column )
		{
			int i = this.list.IndexOf( column );
			return i >= 0 && i < this.groupByCount;
		}

		public bool Exists( string key )
		{
			foreach ( UltraGridColumn column in this.list )
			{
				if ( column.KeyMatches( key ) )
					return true;
			}

			return false;
		}

		/// <summary>Sorts by the column, after those already sorted; its indicator shows the direction.</summary>
		public int Add( UltraGridColumn column, bool descending )
		{
			return this.Add( column, descending, false );
		}

		/// <summary>Sorts by the column; groupBy also groups the rows by it, after the other group-by columns (a group-by column keeps its place).</summary>
		public int Add( UltraGridColumn column, bool descending, bool groupBy )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			int index = this.list.IndexOf( column );

			if ( ! groupBy || index < 0 || index >= this.groupByCount )
			{
				this.Remove( column );
				index = groupBy ? this.groupByCount++ : this.list.Count;
				this.list.Insert( index, column );
			}

			column.InternalSetSortIndicator( descending ? SortIndicator.Descending : SortIndicator.Ascending );
			this.band.SortRows( );

			return index;
		}

		public void Remove( UltraGridColumn column )
		{
			int index = this.list.IndexOf( column );

			if ( index < 0 )
				return;

			if ( index < this.groupByCount )
				this.groupByCount--;

			this.list.RemoveAt( index );
			column.InternalSetSortIndicator( SortIndicator.None );
			this.band.SortRows( );
		}

		/// <summary>A copy holding the columns a sort by the column would leave (the others but the group-by columns dropped when asked; None takes the column out); nothing is re-sorted.</summary>
		internal SortedColumnsCollection GetNewSort( UltraGridColumn column, SortIndicator sortIndicator, bool clearOthers )
		{
			SortedColumnsCollection copy = new SortedColumnsCollection( this.band );

			copy.list.AddRange( clearOthers ? this.list.GetRange( 0, this.groupByCount ) : this.list );
			copy.groupByCount = this.groupByCount;

			int index = copy.list.IndexOf( column );
			if ( index >= 0 )
			{
				if ( index < copy.groupByCount )
					copy.groupByCount--;

				copy.list.RemoveAt( index );
			}

			if ( SortIndicator.Ascending == sortIndicator || SortIndicator.Descending == sortIndicator )
				copy.list.Add( column );

			return copy;
		}

		public void Clear( )
		{
			foreach ( UltraGridColumn column in this.list )
				column.InternalSetSortIndicator( SortIndicator.None );

			this.list.Clear( );
			this.groupByCount = 0;
			this.band.SortRows( );
		}
	}
}
