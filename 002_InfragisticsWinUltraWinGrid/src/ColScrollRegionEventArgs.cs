namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An event args class that is used for events that take  
    /// a ColScrollRegion object as their sole parameter
    /// </summary>
    public class ColScrollRegionEventArgs : System.EventArgs
    {
        /// <summary>
        /// Fixed at construction and exposed read-only; shared by events whose only payload is a
        /// column scroll region.
        /// </summary>
        private ColScrollRegion colScrollRegion;

		/// <summary>
		/// Initializes a new <see cref="ColScrollRegionEventArgs"/> instance.
		/// </summary>
		/// <param name="colScrollRegion">The column scroll involved in the event.</param>
        public ColScrollRegionEventArgs( ColScrollRegion colScrollRegion ) : base()
        {
            this.colScrollRegion = colScrollRegion;
        }

		/// <summary>
		/// Returns the column scroll region involved.
		/// </summary>
        public ColScrollRegion ColScrollRegion
        {
            get
            { return this.colScrollRegion; }
        }
    }
}
