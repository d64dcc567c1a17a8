using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The columns of a band, by index or key (keys match without regard to case); tells its band of added columns and of each column's changes.</summary>
	public class ColumnsCollection : Infragistics.Shared.SubObjectBase, IEnumerable
	{
		private UltraGridBand band;
		internal ArrayList listInternal = new ArrayList( );

		internal ColumnsCollection( UltraGridBand band )
		{
			this.band = band;
		}

		public int Count
		{
			get { return this.listInternal.Count; }
		}

		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)this.listInternal[index]; }
		}

		/// <summary>The column with the key; throws where there is none.</summary>
		public UltraGridColumn this[string key]
		{
			get
			{
				int index = this.IndexOf( key );

				if ( index < 0 )
					throw new ArgumentException( Shared.SR.GetString( "LE_ColumnsCollection_NoColumnWithKey", key ), "key" );

				return this[index];
			}
		}

		public IEnumerator GetEnumerator( )
		{
			return this.listInternal.GetEnumerator( );
		}

		public int IndexOf( UltraGridColumn column )
		{
			return this.listInternal.IndexOf( column );
		}

		public int IndexOf( string key )
		{
			for ( int i = 0; i < this.listInternal.Count; i++ )
			{
				if ( this[i].KeyMatches( key ) )
					return i;
			}

			return -1;
		}

		public bool Exists( string key )
		{
			return this.IndexOf( key ) >= 0;
		}

		public bool Contains( UltraGridColumn column )
		{
			return this.listInternal.Contains( column );
		}

		/// <summary>Adds an unbound column with the key.</summary>
		public UltraGridColumn Add( string key )
		{
			UltraGridColumn column = new UltraGridColumn( key, this.band );
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.listInternal.Add( column );

			if ( null != this.band )
				this.band.BumpColumnsVersion( );

			this.NotifyPropChange( PropertyIds.Columns );
			return column;
		}

		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Columns, propChange );
		}

		/// <summary>True when a column other than the one passed shows.</summary>
		internal bool AreThereAnyOtherVisibleColumns( UltraGridColumn column )
		{
			foreach ( UltraGridColumn other in this.listInternal )
			{
				if ( other != column && ! other.Hidden )
					return true;
			}

			return false;
		}

		/// <summary>The first column that holds no child rows, or null.</summary>
		internal UltraGridColumn GetFirstNonChapteredColumn()
		{
			foreach (UltraGridColumn column in this.listInternal)
			{
				if (!column.IsChaptered)
					return column;
			}

			return null;
		}
	}
}
