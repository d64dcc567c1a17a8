using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An event args class that can be used for cancelable events
    /// that are related to the drop-down list of the editor's control
    /// </summary>
    public class CancelableDropDownEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Holds the drop-down's owner; cancelling through the inherited Cancel flag stops the
        /// drop-down operation.
        /// </summary>
        private Control owner;

		/// <summary>
		/// Initializes a new <see cref="CancelableDropDownEventArgs"/> instance.
		/// </summary>
		/// <param name="owner">The drop-down's owner</param>
        public CancelableDropDownEventArgs( Control owner )
        {
            this.owner = owner;
        }

		/// <summary>
		/// Returns the drop-down's owner.
		/// </summary>
        public Control Owner
        {
            get
            { return this.owner; }
        }
    }
}
