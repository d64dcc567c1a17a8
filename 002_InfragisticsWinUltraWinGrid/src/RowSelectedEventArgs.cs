using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event args class for row select events 
    /// that take a row argument
    /// </summary>
    public class RowSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are fixed at construction; the owner is the drop-down control, the row is
        /// the one selected.
        /// </summary>
        private Control		owner;
        private UltraGridRow row;

		/// <summary>
		/// Initializes a new corresponding <see cref="RowSelectedEventArgs"/> instance.
		/// </summary>
		/// <param name="owner">The owner of the drop down</param>
		/// <param name="row">The associated row.</param>
        public RowSelectedEventArgs( Control owner, UltraGridRow row )
        {
            this.owner = owner;
            this.row = row;
        }

		/// <summary>
		/// Returns the drop-down owner.
		/// </summary>
        public Control Owner
        {
            get
            { return this.owner; }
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
