using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An event args class that can be used for 
    /// events that have an auto-managed drop-down property
    /// </summary>
    public class DropDownEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the drop-down's owner for events that cannot be cancelled.
        /// </summary>
        private Control owner;

		/// <summary>
		/// Initializes a new <see cref="DropDownEventArgs"/> instance.
		/// </summary>
		/// <param name="owner">the drop-down's owner.</param>
        public DropDownEventArgs( Control owner )
        {
            this.owner = owner;
        }

		/// <summary>
		/// The drop-down's owner.
		/// </summary>
        public Control Owner
        {
            get
            { return this.owner; }
        }
    }
}
