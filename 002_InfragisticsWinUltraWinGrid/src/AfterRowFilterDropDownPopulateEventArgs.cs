using System;
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments sent by the AfterRowFilterDropDownPopulate event of the <see cref="UltraGrid"/>.
	/// </summary>
	public class AfterRowFilterDropDownPopulateEventArgs : System.EventArgs
	{
		/// <summary>
		/// Carries the same column, rows and value list as the Before event, but nothing here is
		/// settable.
		/// </summary>
		private UltraGridColumn column;
		private RowsCollection rows;
		/// <summary>
		/// The list is already filled when this is raised; handlers can still edit its items
		/// through this reference.
		/// </summary>
		private ValueList valueList;

		/// <summary>
		/// Initializes a new corresponding <see cref="AfterRowFilterDropDownPopulateEventArgs"/> instance.
		/// </summary>
		/// <param name="column">The <see cref="Infragistics.Win.UltraWinGrid.UltraGridColumn"/> object to filter.</param>
		/// <param name="rows">The collection of <see cref="RowsCollection"/> objects whose data is used as the basis of the filter row dropdown list items.</param>
		/// <param name="filterDropDown">Reference to the <see cref="Infragistics.Win.ValueList"/> that is to be used as the filter dropdown for the column.</param>
		public AfterRowFilterDropDownPopulateEventArgs( UltraGridColumn column, RowsCollection rows, ValueList filterDropDown ) : base()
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
	}
}
