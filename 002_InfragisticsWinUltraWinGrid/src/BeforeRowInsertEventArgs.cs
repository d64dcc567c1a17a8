using System.ComponentModel;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event args class for the GridBeforeRowInsert event
	/// </summary>
	public class BeforeRowInsertEventArgs : CancelEventArgs
	{
		private UltraGridBand band;
		/// <summary>
		/// Identifies where in the hierarchy the row would be inserted; cancelling through Cancel
		/// stops the insert.
		/// </summary>
		private UltraGridRow parentRow;

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeRowInsertEventArgs"/> instance
		/// </summary>
		/// <param name="band"></param>
		/// <param name="parentRow"></param>
		public BeforeRowInsertEventArgs( UltraGridBand band, UltraGridRow parentRow )
		{
			this.band = band;
			this.parentRow = parentRow;
		}
		#endregion Constructor
		
		#region Properties
		/// <summary>
		/// Returns a <see cref="UltraGridBand"/> object representing the band for which the row is being inserted.
		/// </summary>
		public UltraGridBand Band
		{
			get{return this.band;}
		}

		/// <summary>
		/// Returns a <see cref="UltraGridRow"/> object representing the parent row of the operation.
		/// </summary>
		public UltraGridRow ParentRow
		{
			get{ return this.parentRow; }
		}
		#endregion Properties
	}
}
