using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event args class for cancelable row events 
    /// that take a row argument
    /// </summary>
    public class CancelableRowEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Fixed at construction; cancelling through the inherited Cancel flag stops the row
        /// operation.
        /// </summary>
        private UltraGridRow row;

		/// <summary>
		/// Initializes a new <see cref="CancelableRowEventArgs"/> instance.
		/// </summary>
		/// <param name="row">The associated row.</param>
        public CancelableRowEventArgs( UltraGridRow row )
        {
            this.row = row;
        }

		/// <summary>
		/// Returns the associated <see cref="UltraGridRow"/>.
		/// </summary>
        public UltraGridRow Row
        {
            get
            { return this.row; }
        }
    }
}
