using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event arguments for events that relate to an
    /// <see cref="UltraGridRow"/> object
    /// </summary>
    public class RowEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction; base for events about a single row that cannot be cancelled.
        /// </summary>
        private UltraGridRow row;

		/// <summary>
		/// Initializes a new <see cref="RowEventArgs"/> object.
		/// </summary>
		/// <param name="row">The related <see cref="UltraGridRow"/> object.</param>
        public RowEventArgs( UltraGridRow row )
        {
            this.row = row;
        }

		/// <summary>
		/// Returns the associated <see cref="UltraGridRow"/> object.
		/// </summary>
        public UltraGridRow Row
        {
            get
            { return this.row; }
        }
    }
}
