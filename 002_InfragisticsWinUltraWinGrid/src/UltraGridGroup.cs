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
