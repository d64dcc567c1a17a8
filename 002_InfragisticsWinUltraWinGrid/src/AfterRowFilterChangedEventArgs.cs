using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments sent by the AfterRowFilterChanged event of the <see cref="UltraGrid"/>.
	/// </summary>
	public class AfterRowFilterChangedEventArgs : System.EventArgs
	{

		/// <summary>
		/// All three fields are fixed at construction; the event only reports a filter change that
		/// has already happened.
		/// </summary>
		private UltraGridColumn column;
		/// <summary>
		/// Null when the event is raised because a filter was removed.
		/// </summary>
		private ColumnFilter newColumnFilter;
		/// <summary>
		/// Null from the two-argument constructor, meaning the filter was applied to the column as
		/// a whole rather than to one rows collection.
		/// </summary>
		private RowsCollection rows;

		/// <summary>
		/// Initializes a new corresponding <see cref="AfterRowFilterChangedEventArgs"/> instance.
		/// </summary>
		/// <param name="column">The column being filtered.</param>
		/// <param name="newColumnFilter">The new filter assigned to the column</param>
		public AfterRowFilterChangedEventArgs( UltraGridColumn column, ColumnFilter newColumnFilter) : this( column, newColumnFilter, null )
		{
		}

		/// <summary>
		/// Initializes a new corresponding <see cref="AfterRowFilterChangedEventArgs"/> instance.
		/// </summary>
		/// <param name="column">The column being filtered.</param>
		/// <param name="newColumnFilter">The new filter assigned to the column.</param>
		/// <param name="rows">The collection of rows to which a new filter was applied.</param>
		public AfterRowFilterChangedEventArgs( UltraGridColumn column, ColumnFilter newColumnFilter, RowsCollection rows ) : base()
		{
			this.column = column;
			this.newColumnFilter = newColumnFilter;
			this.rows = rows;
		}

		/// <summary>
		/// Returns the UltraGridColumn object.
		/// </summary>
		public UltraGridColumn Column { get { return this.column; } }

		/// <summary>
		/// Returns the new <see cref="ColumnFilter"/> that will apply to the column.
		/// This property will return <b>null</b> if this event is fired due to removal of a filter.
		/// </summary>
		public ColumnFilter NewColumnFilter { get { return this.newColumnFilter; } }

		/// <summary>
		/// Returns the collection of rows to which the new <see cref="ColumnFilter"/> has been applied.
		/// This property will return <b>null</b> if the new filter has been applied globally to the column.
		/// </summary>
		public RowsCollection Rows { get { return this.rows; } }

	}
}
