using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event args for the BeforeRowFilterDropDown event.
	/// </summary>
	public class BeforeRowFilterDropDownEventArgs : CancelEventArgs
	{
		#region Private Vars

		private UltraGridColumn column;
		private RowsCollection rows;
		private ValueList valueList;

		#endregion Private Vars

		#region Constructor
		
		/// <summary>
		/// Constructor for BeforeRowFilterDropDownEventArgs.
		/// </summary>
		/// <param name="column"></param>
		/// <param name="rows"></param>
		/// <param name="filterDropDownContents"></param>
		public BeforeRowFilterDropDownEventArgs( UltraGridColumn column, RowsCollection rows, ValueList filterDropDownContents )
		{
			// The values are stored as given. Handlers may change the contents of the ValueList
			// before the drop-down is populated, or set Cancel to stop it.
			this.column = column;
			this.rows = rows;
			this.valueList = filterDropDownContents;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets the column whose row filter drop-down will be displayed.
		/// </summary>
		public UltraGridColumn Column { get { return this.column; } }

		/// <summary>
		/// Gets the ValueList that will be used to populate the row filter drop-down list.
		/// </summary>
		public ValueList ValueList { get { return this.valueList; } }

		/// <summary>
		/// Gets the rows to be displayed in the row filter drop-down list.
		/// </summary>
		public RowsCollection Rows { get { return this.rows; } }

		#endregion Properties


	}
}
