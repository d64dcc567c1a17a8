using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments sent by the BeforeRowFilterDropDownPopulate event of the <see cref="UltraGrid"/>.
	/// </summary>
	public class BeforeRowFilterDropDownPopulateEventArgs : System.EventArgs
	{
		/// <summary>
		/// Column, rows and value list are fixed; only Handled can be changed by a handler.
		/// </summary>
		private UltraGridColumn column;
		private RowsCollection rows;
		/// <summary>
		/// The same ValueList instance the grid will show, so handlers can add items to it
		/// directly.
		/// </summary>
		private ValueList valueList;
		/// <summary>
		/// Defaults to false, so the grid fills the list unless a handler says otherwise.
		/// </summary>
		private bool handled;

		/// <summary>
		/// Initializes a new corresponding <see cref="BeforeRowFilterDropDownPopulateEventArgs"/> instance.
		/// </summary>
		/// <param name="column">The <see cref="Infragistics.Win.UltraWinGrid.UltraGridColumn"/> object to filter.</param>
		/// <param name="rows">The collection of <see cref="RowsCollection"/> objects whose data is used as the basis of the filter row dropdown list items.</param>
		/// <param name="filterDropDown">Reference to the <see cref="Infragistics.Win.ValueList"/> that is to be used as the filter dropdown for the column.</param>
		public BeforeRowFilterDropDownPopulateEventArgs( UltraGridColumn column, RowsCollection rows, ValueList filterDropDown ) : base()
		{
			this.column = column;
			this.rows = rows;
			this.valueList = filterDropDown;
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinGrid.UltraGridColumn"/> object.
		/// </summary>
		public UltraGridColumn Column { get { return this.column; } }

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.ValueList"/> that is to be used as the filter dropdown for the column.
		/// </summary>
		public ValueList ValueList { get { return this.valueList; } }

		/// <summary>
		/// Returns the collection of <see cref="RowsCollection"/> objects whose data is used as the basis of the filter row dropdown list items.
		/// </summary>
		public RowsCollection Rows { get { return this.rows; } }

		/// <summary>
		/// Determines whether the <see cref="UltraGrid"/> will populate the <see cref="ValueList"/> for this notification.
		/// </summary>
		/// <remarks><p class="body">Set to true when the item list is already populated, or when the grid should not populate the filter dropdown items for any reason.</p></remarks>
		public bool Handled
		{ 
			get{ return this.handled; }
			// Set to true when the list has already been filled, so the grid does not add its own
			// items on top of, or in place of, the handler's.
			set{ this.handled = value; }
		}

	}







}
