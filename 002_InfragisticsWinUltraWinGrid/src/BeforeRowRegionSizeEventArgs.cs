using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the GridBeforeRowRegionSize event
	/// </summary>
	public class BeforeRowRegionSizeEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// Region1 is the upper region and Region2 the lower one; the constructor order must follow
		/// that.
		/// </summary>
		private RowScrollRegion region1;
		private RowScrollRegion region2;
    

		#endregion // Member Variables

  
		#region Constructor
  
		/// <summary>
		/// Initializes a new <see cref="BeforeRowRegionSizeEventArgs"/> instance
		/// </summary>
		/// <param name="region1">The upper <see cref="Infragistics.Win.UltraWinGrid.RowScrollRegion"/> that is being resized</param>
		/// <param name="region2">The lower <see cref="Infragistics.Win.UltraWinGrid.RowScrollRegion"/> that is being resized</param>
		public BeforeRowRegionSizeEventArgs( RowScrollRegion region1, RowScrollRegion region2 )
		{
			this.region1 = region1;
			this.region2 = region2;
		}
		#endregion // Constructor
  
		#region Properties
		/// <summary>
		/// The upper row scroll region.
		/// </summary>
		public RowScrollRegion Region1
		{
			get{ return this.region1; }
		}


		/// <summary>
		/// The lower row scroll region.
		/// </summary>
		public RowScrollRegion Region2
		{
			get{ return this.region2; }
		}
		#endregion // Properties
	}
}
