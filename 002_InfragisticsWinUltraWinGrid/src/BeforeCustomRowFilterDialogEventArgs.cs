using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments sent by the BeforeCustomRowFilterDialog event of the <see cref="UltraGrid"/>.
	/// </summary>
	public class BeforeCustomRowFilterDialogEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Each field is set once in the constructor and exposed read-only, so a handler can
		/// inspect the column, rows and dialog but cannot swap them.
		/// </summary>
		private UltraGridColumn column;
		private RowsCollection rows;
		/// <summary>
		/// Handlers get the dialog instance before it is shown, so they can adjust it or cancel
		/// through the inherited Cancel flag.
		/// </summary>
		private CustomRowFiltersDialog customRowFiltersDialog;

		/// <summary>
		/// Initializes a new corresponding <see cref="BeforeCustomRowFilterDialogEventArgs"/> instance.
		/// </summary>
		/// <param name="column">The column.</param>
		/// <param name="rows">The collection of rows.</param>
		/// <param name="customRowFiltersDialog">The custom row filter dialog.</param>
		public BeforeCustomRowFilterDialogEventArgs(UltraGridColumn column, RowsCollection rows, CustomRowFiltersDialog customRowFiltersDialog) : base()
		{
			this.column = column;
			this.rows = rows;
			this.customRowFiltersDialog = customRowFiltersDialog;
		}

		/// <summary>
		/// Returns the UltraGridColumn object.
		/// </summary>
		public UltraGridColumn Column { get { return column; } }
		/// <summary>
		/// Returns the collection of rows whose data is used as the basis of the filter row dropdown list items or null.
		/// </summary>
		public RowsCollection Rows { get { return rows; } }

		/// <summary>
		/// Returns the CustomRowFiltersDialog object.
		/// </summary>
		public CustomRowFiltersDialog CustomRowFiltersDialog { get { return customRowFiltersDialog; } }

	}
}
