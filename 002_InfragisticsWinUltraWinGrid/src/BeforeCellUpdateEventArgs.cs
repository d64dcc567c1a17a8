using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{ 
	/// <summary>
	/// Event arguments for the BeforeCellUpdate and the BeforeRowUpdate events.
	/// </summary>
	public class BeforeCellUpdateEventArgs : CancelEventArgs
	{ 
		#region Private Members

		/// <summary>
		/// Null when built through the internal row-and-column constructor; the Cell getter then
		/// looks it up.
		/// </summary>
		private UltraGridCell cell;
		private object newValue;

		/// <summary>
		/// Row and column are only set by the internal constructor, and only used to find the cell
		/// on demand.
		/// </summary>
		private UltraGridColumn column;
		private UltraGridRow row;

		#endregion Private Members

		/// <summary>
		/// Initializes a new <see cref="BeforeCellUpdateEventArgs"/> instance.
		/// </summary>
		/// <param name="cell">The cell</param>
		/// <param name="newValue">The new value</param>
		public BeforeCellUpdateEventArgs( UltraGridCell cell, object newValue )
		{
			this.cell = cell;
			this.newValue = newValue;
		}

		/// <summary>
		/// Avoids looking up the cell unless a handler asks for it.
		/// </summary>
		internal BeforeCellUpdateEventArgs( UltraGridRow row, UltraGridColumn column, object newValue )
		{
			this.row = row;
			this.column = column;
			this.newValue = newValue;
		}

		/// <summary>
		/// The cell object for which this event is being raised.
		/// </summary>
		public UltraGridCell Cell { 
			// The lookup result is cached, so later reads return the same cell; if row or column
			// is null the result stays null.
			get
			{
				// When created from a row and a column, the cell is looked up on first access.
				if ( null == this.cell && null != this.row && null != this.column )
					this.cell = this.row.Cells[ this.column ];

				return this.cell; 
			}
		}

		/// <summary>
		/// Value in the cell.
		/// </summary>
		public object NewValue { get { return this.newValue; } }
	}
}
