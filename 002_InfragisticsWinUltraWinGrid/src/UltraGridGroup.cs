using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A group of a band's columns under one header; in group layout, the row layout places its columns inside it.</summary>
	public class UltraGridGroup : KeyedSubObjectBase, Infragistics.Win.Layout.ILayoutGroup, Infragistics.Win.Layout.IGridBagConstraint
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

		#region Row layout

		/// <summary>In a row the group has no part of its own: its columns fill it.</summary>
		System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.PreferredSize { get { return System.Drawing.Size.Empty; } }

		System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.MinimumSize { get { return System.Drawing.Size.Empty; } }

		bool Infragistics.Win.Layout.ILayoutItem.IsVisible { get { return ! this.HiddenResolved; } }

		/// <summary>Groups follow one another, each spanning two cells each way as a column does.</summary>
		int Infragistics.Win.Layout.IGridBagConstraint.OriginX { get { return -1; } }

		int Infragistics.Win.Layout.IGridBagConstraint.OriginY { get { return -1; } }

		int Infragistics.Win.Layout.IGridBagConstraint.SpanX { get { return 2; } }

		int Infragistics.Win.Layout.IGridBagConstraint.SpanY { get { return 2; } }

		float Infragistics.Win.Layout.IGridBagConstraint.WeightX { get { return 0; } }

		float Infragistics.Win.Layout.IGridBagConstraint.WeightY { get { return 0; } }

		#endregion // Row layout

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
