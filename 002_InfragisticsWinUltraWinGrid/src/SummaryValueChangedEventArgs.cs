using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the SummaryValueChanged event.
	/// </summary>
	public class SummaryValueChangedEventArgs : EventArgs
	{
		private SummaryValue summaryValue;		

		/// <summary>
		/// Creates a new instance of SummaryValueChangedEventArgs.
		/// </summary>
		/// <param name="summaryValue"></param>
		public SummaryValueChangedEventArgs( SummaryValue summaryValue )
		{
			// The summary value is stored as passed, with no null check.
			this.summaryValue = summaryValue;
		}     

		/// <summary>
		/// Returns the SummaryValue object that was changed.
		/// </summary>
		public SummaryValue SummaryValue { get { return this.summaryValue; } }
	}    
}
