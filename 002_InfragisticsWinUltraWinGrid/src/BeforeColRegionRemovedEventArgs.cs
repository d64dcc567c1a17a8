using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event Args before removing a column scroll region
	/// </summary>
	public class BeforeColRegionRemovedEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// The region is still in place while this is raised; cancelling keeps it.
		/// </summary>
		private ColScrollRegion colScrollRegion;		
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeColRegionRemovedEventArgs"/> instance
		/// </summary>
		/// <param name="colScrollRegion"></param>
		public BeforeColRegionRemovedEventArgs( ColScrollRegion colScrollRegion )
		{
			this.colScrollRegion = colScrollRegion;
		}
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// The ColScrollRegion about to be removed.
		/// </summary>
		public ColScrollRegion ColScrollRegion
		{
			get{ return this.colScrollRegion; }
		}
		#endregion // Properties
	}
}
