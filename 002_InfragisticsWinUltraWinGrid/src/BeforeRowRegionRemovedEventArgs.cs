using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event Args Class for BeforeRowRegionRemoved event
	/// </summary>
	public class BeforeRowRegionRemovedEventArgs : CancelEventArgs
	{
		#region Member Variables
		/// <summary>
		/// The region is still present while this is raised; cancelling keeps it.
		/// </summary>
		private RowScrollRegion rowScrollRegion;		
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeRowRegionRemovedEventArgs"/> instance
		/// </summary>
		/// <param name="rowScrollRegion"></param>
		public BeforeRowRegionRemovedEventArgs( RowScrollRegion rowScrollRegion )
		{
			this.rowScrollRegion = rowScrollRegion;
		}
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// The row scroll region to be removed.
		/// </summary>
		public RowScrollRegion RowScrollRegion
		{
			get{ return this.rowScrollRegion; }
		}
		#endregion // Properties
	}
}
