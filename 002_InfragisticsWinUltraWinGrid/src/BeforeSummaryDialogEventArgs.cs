using Infragistics.Shared;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the BeforeSummaryDialog event.
	/// </summary>
	public class BeforeSummaryDialogEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Creates a new instance of BeforeSummaryDialogEventArgs.
		/// </summary>
		/// <param name="column">The column that was clicked to display the dialog.</param>
		/// <param name="summaryDialog">The summary dialog that was clicked.</param>
		public BeforeSummaryDialogEventArgs( UltraGridColumn column, SummaryDialog summaryDialog )
		{
			// Both values are stored as given. Handlers can set Cancel, from CancelEventArgs, to
			// stop the dialog.
			this.column = column;
			this.summaryDialog = summaryDialog;
		}

		private UltraGridColumn column;
		private SummaryDialog summaryDialog;

		/// <summary>
		/// Gets the summary dialog object associated with the summary that was clicked.
		/// </summary>
		public SummaryDialog SummaryDialog { get { return this.summaryDialog; } }

		/// <summary>
		/// Gets the column that was clicked to display the dialog.
		/// </summary>
		public UltraGridColumn Column { get { return this.column; } }
	}
}
