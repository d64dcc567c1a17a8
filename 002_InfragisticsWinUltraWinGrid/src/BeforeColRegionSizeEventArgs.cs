using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the GridBeforeColRegionSize event
	/// </summary>
	public class BeforeColRegionSizeEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// Region1 is the left region and Region2 the right one; the constructor order must follow
		/// that.
		/// </summary>
		private ColScrollRegion region1;
		private ColScrollRegion region2;
    

		#endregion // Member Variables

  
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeColRegionSizeEventArgs"/> instance
		/// </summary>
		/// <param name="region1">The left <see cref="Infragistics.Win.UltraWinGrid.ColScrollRegion"/> that is being resized</param>
		/// <param name="region2">The right <see cref="Infragistics.Win.UltraWinGrid.ColScrollRegion"/> that is being resized</param>
		public BeforeColRegionSizeEventArgs( ColScrollRegion region1, ColScrollRegion region2 )
		{
			this.region1 = region1;
			this.region2 = region2;
		}
		#endregion // Constructor
  
		#region Properties
		/// <summary>
		/// The first column scroll region.
		/// </summary>
		public ColScrollRegion Region1
		{
			get{ return this.region1; }
		}

		/// <summary>
		/// The second column scroll region.
		/// </summary>
		public ColScrollRegion Region2
		{
			get{ return this.region2; }
		}
		#endregion // Properties
	}
}
