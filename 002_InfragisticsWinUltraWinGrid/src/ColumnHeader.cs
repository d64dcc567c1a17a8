/*
 * Serves as a column's header: its band, caption, width, sort indicator, activation and fixing
 * header are all read from the column it is given. Moving or swapping reorders the band's column
 * list in place, after raising a cancellable BeforeColPosChanged and before AfterColPosChanged,
 * with the grid element dirtied between them. Both events carry this header, then the other one in
 * a swap.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The header of a column: its caption defaults to the data column's caption, or else the key.</summary>
	[Serializable]
	public class ColumnHeader : HeaderBase
	{
		private UltraGridColumn column;

		internal ColumnHeader( UltraGridColumn column )
		{
			this.column = column;
		}

		/// <summary>
		/// The column stays null after deserialization until InitColumn sets it; Band,
		/// DefaultCaption and SortIndicator check for that null.
		/// </summary>
		protected ColumnHeader( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		internal void InitColumn( UltraGridColumn column )
		{
			this.column = column;
		}

		public override UltraGridColumn Column
		{
			get { return this.column; }
		}

		public override UltraGridBand Band
		{
			get { return null == this.column ? null : this.column.Band; }
		}

		protected override string DefaultCaption
		{
			get
			{
				if ( null == this.column )
					return string.Empty;

				DataColumn dataColumn = this.column.GetDataColumn( );
				// The bound data column's caption is used where there is one, otherwise the column
				// key.
				return null != dataColumn ? dataColumn.Caption : this.column.Key;
			}
		}

		/// <summary>The column's place among its band's columns; setting it moves the column after a BeforeColPosChanged that may cancel.</summary>
		public int VisiblePosition
		{
			// -1 when the header has no column and so no band.
			get { return null == this.Band ? -1 : this.Band.Columns.IndexOf( this.column ); }
			set
			{
				if ( ! this.FireBeforePosChanged( PosChangedType.Moved ) )
					return;

				// The target index is clamped after removal: with 5 columns, a value of 10 inserts
				// at 4 (last) and -3 inserts at 0.
				System.Collections.ArrayList list = this.Band.Columns.listInternal;
				list.Remove( this.column );
				list.Insert( Math.Max( 0, Math.Min( value, list.Count ) ), this.column );
				this.Band.Layout.DirtyGridElement( true );
				this.FireAfterPosChanged( PosChangedType.Moved );
			}
		}

		/// <summary>Trades places with the other column (and its fixing) after a BeforeColPosChanged that may cancel.</summary>
		internal void Swap( ColumnHeader other )
		{
			if ( ! this.FireBeforePosChanged( PosChangedType.Swapped, other ) )
				return;

			System.Collections.ArrayList list = this.Band.Columns.listInternal;
			int index = list.IndexOf( this.column );
			list[list.IndexOf( other.column )] = this.column;
			list[index] = other.column;
			// Fixed state trades places too, held in a local so neither value is lost.
			bool isFixed = this.Fixed;
			this.Fixed = other.Fixed;
			other.Fixed = isFixed;
			this.Band.Layout.DirtyGridElement( true );
			this.FireAfterPosChanged( PosChangedType.Swapped, other );
		}

		/// <summary>Raises BeforeColPosChanged for a move or size of this column (a swap with the other); false when a handler cancels it.</summary>
		internal bool FireBeforePosChanged( PosChangedType type, ColumnHeader other = null )
		{
			UltraGridBase grid = this.Band.Layout.Grid;
			BeforeColPosChangedEventArgs e = new BeforeColPosChangedEventArgs( type, this.WithOther( other ) );

			if ( null != grid )
				grid.FireEvent( GridEventIds.BeforeColPosChanged, e );

			// Without a grid no handler runs, so the result rests only on the args' own Cancel
			// value.
			return ! e.Cancel;
		}

		internal void FireAfterPosChanged( PosChangedType type, ColumnHeader other = null )
		{
			UltraGridBase grid = this.Band.Layout.Grid;

			if ( null != grid )
				grid.FireEvent( GridEventIds.AfterColPosChanged, new AfterColPosChangedEventArgs( type, this.WithOther( other ) ) );
		}

		private ColumnHeader[] WithOther( ColumnHeader other )
		{
			return null == other ? new ColumnHeader[] { this } : new ColumnHeader[] { this, other };
		}

		public override bool FirstItem
		{
			get
			{
				HeadersCollection headers = null == this.Band ? null : this.Band.OrderedColumnHeaders;
				// False with no band or no ordered headers; otherwise true only for the first
				// ordered column header.
				return null != headers && headers.Count > 0 && headers[0] == this;
			}
		}

		internal override bool HasFilterIcons
		{
			get { return DefaultableBoolean.True == this.column.AllowRowFiltering; }
		}

		internal override bool AllowRowSummaries
		{
			// BasedOnDataType counts as allowing summaries, the same as True.
			get { return UltraWinGrid.AllowRowSummaries.True == this.column.AllowRowSummariesResolved || UltraWinGrid.AllowRowSummaries.BasedOnDataType == this.column.AllowRowSummariesResolved; }
		}

		public override int Extent
		{
			get { return this.column.Width; }
		}

		internal override HeaderBase FixingHeader
		{
			// Where the band displays groups and the column has one, fixing works through the
			// group's header instead.
			get { return null != this.Band && this.Band.GroupsDisplayed && null != this.column.GroupResolved ? this.column.GroupResolved.Header : this; }
		}

		/// <summary>True when the column is among the grid's selected columns.</summary>
		public bool Selected
		{
			get
			{
				UltraGrid grid = null == this.Band ? null : this.Band.Layout.Grid as UltraGrid;
				// False when the grid is not an UltraGrid or its selection has not been allocated.
				return null != grid && grid.HasSelectedBeenAllocated && grid.Selected.Columns.Contains( this );
			}
		}

		internal override Activation ActivationResolvedInternal
		{
			get { return this.column.CellActivation; }
		}

		public override SortIndicator SortIndicator
		{
			get { return null == this.column ? SortIndicator.None : this.column.SortIndicator; }
		}
	}
}
