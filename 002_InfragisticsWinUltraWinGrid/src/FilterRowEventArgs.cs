namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments sent by the FilterRow event of the <see cref="UltraGrid"/>.
	/// </summary>
	public class FilterRowEventArgs : System.EventArgs
	{
		/// <summary>
		/// The row is fixed for the event; only the filtered-out decision can change.
		/// </summary>
		private UltraGridRow row;
		/// <summary>
		/// Starts from the value the grid computed and holds whatever the last handler assigned,
		/// which decides the row's visibility.
		/// </summary>
		private bool rowFilteredOut;

		/// <summary>
		/// Initializes a new corresponding <see cref="FilterRowEventArgs"/> instance.
		/// </summary>
		/// <param name="row">The row being filtered.</param>
		/// <param name="isRowFilteredOut">Initial value if the row should be filtered from view.</param>
		public FilterRowEventArgs(UltraGridRow row, bool isRowFilteredOut)
		{
			this.row = row;
			this.rowFilteredOut = isRowFilteredOut;
		}

		/// <summary>
		/// Returns the row being filtered.  
		/// </summary>
		public UltraGridRow Row
		{
			get
			{ return this.row; }
		}
		/// <summary>
		/// Gets and sets whether the row should be filtered out from view.  Default is based on grid criteria.
		/// </summary>
		public bool RowFilteredOut
		{            
			get
			{ return this.rowFilteredOut; }
			// Setting this overrides the grid's own filter result for this row only.
			set
			{ this.rowFilteredOut = value; }
		}
	}
}
