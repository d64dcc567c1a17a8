using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event args class for the BeforeColScrollRegionSplit event
	/// </summary>
	public class BeforeColRegionSplitEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// The existing region the split starts from.
		/// </summary>
		private ColScrollRegion originalColScrollRegion;		
		/// <summary>
		/// Already created before the event, so handlers can inspect it; cancelling stops the
		/// split.
		/// </summary>
		private ColScrollRegion newColScrollRegion;		
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeColRegionSplitEventArgs"/> instance
		/// </summary>
		/// <param name="originalColScrollRegion"></param>
		/// <param name="newColScrollRegion"></param>
		public BeforeColRegionSplitEventArgs( ColScrollRegion originalColScrollRegion, ColScrollRegion newColScrollRegion )
		{
			this.originalColScrollRegion = originalColScrollRegion;
			this.newColScrollRegion = newColScrollRegion;
		}
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// The new ColScrollRegion that is to be created.
		/// </summary>
		public ColScrollRegion NewColScrollRegion
		{
			get{ return this.newColScrollRegion; }
		}

		/// <summary>
		/// The original ColScrollRegion on which a new ColScrollRegion will be created.
		/// </summary>
		public ColScrollRegion OriginalColScrollRegion
		{
			get{ return this.originalColScrollRegion; }
		}
		#endregion // Properties
	}
}
