using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A drag of column headers of a band into a grid.</summary>
	internal class DragStrategyColumn
	{
		private UltraGridBand band;
		private UltraGrid grid;
		private List<ColumnHeader> dragItems = new List<ColumnHeader>( );

		internal DragStrategyColumn( UltraGridBand band, UltraGrid grid )
		{
			this.band = band;
			this.grid = grid;
		}

		/// <summary>The headers being dragged.</summary>
		internal List<ColumnHeader> DragItems
		{
			get { return this.dragItems; }
		}

		internal UltraGrid Grid
		{
			get { return this.grid; }
		}

		/// <summary>Groups the band's rows by the dragged columns, after the columns they are grouped by, each in its sort direction.</summary>
		internal bool GroupBy( )
		{
			foreach ( ColumnHeader header in this.dragItems )
			{
				if ( null != header && ! header.Column.IsGroupByColumn )
					this.band.SortedColumns.Add( header.Column, SortIndicator.Descending == header.Column.SortIndicator, true );
			}

			return true;
		}

		/// <summary>Shows the dragged columns and moves them, in order, before or after a header of the band.</summary>
		internal bool Drop( ColumnHeader target, bool after )
		{
			if ( null == target || target.Band != this.band )
				return false;

			foreach ( ColumnHeader header in this.dragItems )
			{
				if ( null == header )
					continue;

				if ( header != target )
				{
					this.grid.ColumnChooser_SetHidden( header.Column, false );
					int position = target.VisiblePosition + ( after ? 1 : 0 );
					header.VisiblePosition = header.VisiblePosition < position ? position - 1 : position;
				}

				target = header;
				after = true;
			}

			return true;
		}
	}
}
