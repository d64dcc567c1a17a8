namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The header of a group; its caption defaults to the group's key.</summary>
	public class GroupHeader : HeaderBase, Infragistics.Win.Layout.ILayoutGroup
	{
		private UltraGridGroup group;

		internal GroupHeader( UltraGridGroup group )
		{
			this.group = group;
		}

		public override UltraGridGroup Group
		{
			get { return this.group; }
		}

		public override UltraGridBand Band
		{
			get { return this.group.Band; }
		}

		protected override string DefaultCaption
		{
			get { return this.group.Key; }
		}

		/// <summary>The width of the group's visible columns.</summary>
		public override int Extent
		{
			get
			{
				int extent = 0;

				foreach ( UltraGridColumn column in this.group.ColumnsResolved )
				{
					if ( !column.Hidden )
						extent += column.Width;
				}

				return extent;
			}
		}

		public override bool FirstItem
		{
			get { return this.group.FirstItem; }
		}

		/// <summary>The group's place among its band's groups; setting it moves the group, its columns with it, after a BeforeGroupPosChanged that may cancel.</summary>
		public int VisiblePosition
		{
			get { return this.group.Index; }
			set
			{
				UltraGridBase grid = this.Band.Layout.Grid;
				GroupHeader[] headers = new GroupHeader[] { this };
				BeforeGroupPosChangedEventArgs e = new BeforeGroupPosChangedEventArgs( PosChangedType.Moved, headers );

				if ( null != grid )
					grid.FireEvent( GridEventIds.BeforeGroupPosChanged, e );

				if ( e.Cancel )
					return;

				this.Band.Groups.Move( this.group, value );
				this.Band.Layout.DirtyGridElement( true );

				if ( null != grid )
					grid.FireEvent( GridEventIds.AfterGroupPosChanged, new AfterGroupPosChangedEventArgs( PosChangedType.Moved, headers ) );
			}
		}
	}
}
