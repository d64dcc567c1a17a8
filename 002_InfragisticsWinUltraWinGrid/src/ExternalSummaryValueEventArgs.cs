using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the InitializeExternalSummaryValue event.
	/// </summary>
	public class ExternalSummaryValueEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of ExternalSummaryValueEventArgs.
		/// </summary>
		/// <param name="summaryValue"></param>
		public ExternalSummaryValueEventArgs( SummaryValue summaryValue )
		{ 
			// The summary value is stored as passed, with no null check.
			this.summaryValue = summaryValue;
		}
      
		private SummaryValue summaryValue;

		/// <summary>
		/// Gets the SummaryValue associated with the event.
		/// </summary>
		public SummaryValue SummaryValue { get { return this.summaryValue; } }
	}    
}
