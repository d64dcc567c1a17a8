using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event Args Class for a cancelable event for the scroll of the grid in the horizontal direction
	/// </summary>
	public class BeforeColRegionScrollEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// Both states are plain region references given by the caller; this class does not check
		/// whether they are distinct.
		/// </summary>
		private ColScrollRegion newState;
		private ColScrollRegion oldState;
    

		#endregion // Member Variables
  
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeColRegionScrollEventArgs"/> instance
		/// </summary>
		/// <param name="newState">The <see cref="Infragistics.Win.UltraWinGrid.ColScrollRegion"/> after scrolling, if allowed</param>
		/// <param name="oldState">The <see cref="Infragistics.Win.UltraWinGrid.ColScrollRegion"/> before scrolling</param>
		public BeforeColRegionScrollEventArgs( ColScrollRegion newState, ColScrollRegion oldState ) 
		{
			// The new state comes first in the parameter list, the reverse of a natural old-to-new
			// order, so callers must keep this order.
			this.newState = newState;
			this.oldState = oldState;
		}
		#endregion // Constructor
  
		#region Properties
		/// <summary>
		/// The new column scroll region.
		/// </summary>
		public ColScrollRegion NewState
		{
			get{ return this.newState; }
		}

		/// <summary>
		/// The old column scroll region.
		/// </summary>
		public ColScrollRegion OldState
		{
			get{ return this.oldState; }
		}
		#endregion // Properties
	}
}
