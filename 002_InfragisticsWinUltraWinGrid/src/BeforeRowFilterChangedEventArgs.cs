using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments sent by the BeforeRowFilterChanged event of the <see cref="UltraGrid"/>.	
	/// </summary>
	public class BeforeRowFilterChangedEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Read-only for handlers; the filter cannot be replaced from the event, only accepted or
		/// cancelled.
		/// </summary>
		private ColumnFilter newColumnFilter;
		private ProcessMode processMode;
		private RowsCollection rows;

		/// <summary>
		/// Initializes a new corresponding <see cref="BeforeRowFilterChangedEventArgs"/> instance.
		/// </summary>
		/// <param name="newColumnFilter">The new column filter</param>
		public BeforeRowFilterChangedEventArgs( ColumnFilter newColumnFilter ) : this( newColumnFilter, null )
		{}


		/// <summary>
		/// Initializes a new corresponding <see cref="BeforeRowFilterChangedEventArgs"/> instance.
		/// </summary>
		/// <param name="newColumnFilter">The new column filter</param>
		/// <param name="rows">The initial collection of <see cref="RowsCollection"/> objects for which there will be individual row filtering.</param>
		public BeforeRowFilterChangedEventArgs( ColumnFilter newColumnFilter, RowsCollection rows ) : base()
		{
			this.newColumnFilter = newColumnFilter;
			// Lazy is the default for both constructors; handlers may switch it before the filter
			// is applied.
			this.processMode = UltraWinGrid.ProcessMode.Lazy;
			// Null when built with the single-argument constructor, which covers filtering that is
			// not tied to a particular rows collection.
			this.rows = rows;
		}

		/// <summary>
		/// Returns the collection of <see cref="RowsCollection"/> objects for which there will be individual row filtering.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}


		/// <summary>
		/// Returns the new <see cref="Infragistics.Win.UltraWinGrid.ColumnFilter"/> that will apply to the column.
		/// </summary>
		public ColumnFilter NewColumnFilter
		{get{ return this.newColumnFilter; }}

		/// <summary>
		/// Returns or sets the row filter processing mode to be used when filtering operation is on the verge of being applied.
		/// </summary>
		/// <seealso cref="ProcessMode"/>
		public ProcessMode ProcessMode
		{
			get{ return this.processMode; }
			// Any ProcessMode value is accepted without checks; the grid reads it back after the
			// handlers return.
			set{ this.processMode = value; }

		}

	}
}
