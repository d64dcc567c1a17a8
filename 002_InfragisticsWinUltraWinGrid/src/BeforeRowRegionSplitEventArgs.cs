using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event args class for the BeforeRowRegionSplit event
	/// </summary>
	public class BeforeRowRegionSplitEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// The existing region being split.
		/// </summary>
		private RowScrollRegion originalRowScrollRegion;		
		/// <summary>
		/// Exists before the event; cancelling stops the split.
		/// </summary>
		private RowScrollRegion newRowScrollRegion;		
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeRowRegionSplitEventArgs"/> instance
		/// </summary>
		/// <param name="originalRowScrollRegion"></param>
		/// <param name="newRowScrollRegion"></param>
		public BeforeRowRegionSplitEventArgs( RowScrollRegion originalRowScrollRegion, RowScrollRegion newRowScrollRegion )
		{
			this.originalRowScrollRegion = originalRowScrollRegion;
			this.newRowScrollRegion = newRowScrollRegion;
		}
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// The new RowScrollRegion that is to be created.
		/// </summary>
		public RowScrollRegion NewRowScrollRegion
		{
			get{ return this.newRowScrollRegion; }
		}

		/// <summary>
		/// The original RowScrollRegion on which a new RowScrollRegion will be created.
		/// </summary>
		public RowScrollRegion OriginalRowScrollRegion
		{
			get{ return this.originalRowScrollRegion; }
		}
		#endregion // Properties
	}
}
