using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the grid's Error event; Cancel keeps the grid from showing the error's text.
	/// </summary>
	public class ErrorEventArgs : CancelEventArgs
	{
		private DataErrorInfo dataErrorInfo;

		/// <summary>
		/// Initializes a new <see cref="ErrorEventArgs"/> instance.
		/// </summary>
		/// <param name="dataErrorInfo">The related <see cref="DataErrorInfo"/>.</param>
		public ErrorEventArgs( DataErrorInfo dataErrorInfo )
		{
			this.dataErrorInfo = dataErrorInfo;
		}

		/// <summary>
		/// Returns the <see cref="DataErrorInfo"/>: the exception, the value tried, the row, the cell, the source and the text of the error.
		/// </summary>
		public DataErrorInfo DataErrorInfo
		{
			get { return this.dataErrorInfo; }
		}
	}
}
