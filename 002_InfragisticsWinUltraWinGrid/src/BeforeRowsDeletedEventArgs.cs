			   			   
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event args object for the GridBeforeRowsDeleted event.
	/// </summary>
	public class BeforeRowsDeletedEventArgs : CancelEventArgs
	{
		/// <summary>
		/// The array is stored as given and returned itself, not copied.
		/// </summary>
		private UltraGridRow[] rows;
		/// <summary>
		/// Starts at the caller's choice; the value left by the last handler decides whether the
		/// prompt is shown.
		/// </summary>
		private bool displayPromptMsg;

		/// <summary>
		/// Initializes a new corresponding <see cref="BeforeRowsDeletedEventArgs"/> instance.
		/// </summary>
		/// <param name="rows">The rows about to be deleted.</param>
		/// <param name="displayPromptMsg">Determines whether the GridDeleteRow dialog is displayed</param>
		public BeforeRowsDeletedEventArgs( UltraGridRow[] rows, bool displayPromptMsg )
		{
			this.rows = rows;
			this.displayPromptMsg = displayPromptMsg;
		}

		/// <summary>
		/// Returns the UltraGridRow objects to be deleted.
		/// </summary>
		public UltraGridRow[] Rows
		{ get{ return this.rows; } }

		/// <summary>
		/// Returns or sets whether a prompt with information on the rows to be deleted will be displayed at run-time.
		/// </summary>
		public bool DisplayPromptMsg
		{ 
			get{ return this.displayPromptMsg; } 
			set{ this.displayPromptMsg = value; }
		}
	}
}
