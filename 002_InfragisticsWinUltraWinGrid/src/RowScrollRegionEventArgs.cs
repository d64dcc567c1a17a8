namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An event args class that is used for events that take  
    /// a RowScrollRegion objects as their sole parameter
    /// </summary>
    public class RowScrollRegionEventArgs : System.EventArgs
    {
        /// <summary>
        /// Fixed at construction and exposed read-only; shared by events whose only payload is a
        /// row scroll region.
        /// </summary>
        private RowScrollRegion rowScrollRegion;

		/// <summary>
		/// Initializes a new <see cref="RowScrollRegionEventArgs"/> instance.
		/// </summary>
		/// <param name="rowScrollRegion">The row scroll region involved in the event.</param>
        public RowScrollRegionEventArgs( RowScrollRegion rowScrollRegion )
        {
            this.rowScrollRegion = rowScrollRegion;
        }

		/// <summary>
		/// Returns the associated <see cref="RowScrollRegion"/>.
		/// </summary>
        public RowScrollRegion RowScrollRegion
        {
            get
            { return this.rowScrollRegion; }
        }
    }
}
