using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event Args Class for a cancelable event for the scroll of the grid in the vertical direction
	/// </summary>
	public class BeforeRowRegionScrollEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// Like the column version, the new state is the first constructor argument and the old
		/// state the second.
		/// </summary>
		private RowScrollRegion newState;
		private RowScrollRegion oldState;
    

		#endregion // Member Variables

  
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeRowRegionScrollEventArgs"/> instance
		/// </summary>
		/// <param name="newState">The new scroll state of the <see cref="Infragistics.Win.UltraWinGrid.RowScrollRegion"/></param>
		/// <param name="oldState">The old scroll state of the <see cref="Infragistics.Win.UltraWinGrid.RowScrollRegion"/></param>
		public BeforeRowRegionScrollEventArgs( RowScrollRegion newState, RowScrollRegion oldState ) 
		{
			this.newState = newState;
			this.oldState = oldState;
		}
		#endregion // Constructor
  
		#region Properties
		/// <summary>
		/// The new row scroll region.
		/// </summary>
		public RowScrollRegion NewState
		{
			get{ return this.newState; }
		}

		/// <summary>
		/// The old row scroll region.
		/// </summary>
		public RowScrollRegion OldState
		{
			get{ return this.oldState; }
		}
		#endregion // Properties
	}
}
