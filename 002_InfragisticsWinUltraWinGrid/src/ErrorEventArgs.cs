using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Event arguments for the grid's Error event: the data error; Cancel keeps the grid from showing its text.</summary>
	public class ErrorEventArgs : CancelEventArgs
	{
		private DataErrorInfo dataErrorInfo;

		public ErrorEventArgs( DataErrorInfo dataErrorInfo )
		{
			this.dataErrorInfo = dataErrorInfo;
		}

		/// <summary>The exception, the value tried, the row, the cell, the source and the text of the error.</summary>
		public DataErrorInfo DataErrorInfo
		{
			get { return this.dataErrorInfo; }
		}
	}
}
