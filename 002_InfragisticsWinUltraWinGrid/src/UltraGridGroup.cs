using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A group of a band's columns under one header.</summary>
	public class UltraGridGroup : KeyedSubObjectBase
	{
		private GroupsCollection groups;
		private GroupHeader header;

		internal UltraGridGroup( GroupsCollection groups, string key )
		{
			this.groups = groups;
			this.Key = key;
		}

		public UltraGridBand Band
		{
			get { return this.groups.Band; }
		}

		public GroupHeader Header
		{
			get
			{
				if ( null == this.header )
				{
					this.header = new GroupHeader( this );
					this.header.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.header;
			}
		}

		/// <summary>The group's place among its band's groups.</summary>
		public int Index
		{
			get { return this.groups.IndexOf( this ); }
		}

		internal bool HiddenResolved
		{
			get { return this.Header.HiddenResolved; }
		}

		/// <summary>The band's columns that show in this group.</summary>
		internal System.Collections.Generic.List<UltraGridColumn> ColumnsResolved
		{
			get
			{
				System.Collections.Generic.List<UltraGridColumn> columns = new System.Collections.Generic.List<UltraGridColumn>( );

				foreach ( UltraGridColumn column in this.Band.Columns )
				{
					if ( this == column.GroupResolved )
						columns.Add( column );
				}

				return columns;
			}
		}

		/// <summary>True for the band's first group that shows.</summary>
		public bool FirstItem
		{
			get
			{
				foreach ( UltraGridGroup group in this.groups )
				{
					if ( ! group.Header.Hidden )
						return group == this;
				}

				return false;
			}
		}
	}
}
