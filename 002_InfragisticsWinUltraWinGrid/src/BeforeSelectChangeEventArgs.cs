using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event arguments for the 
    /// <see cref="UltraGrid.BeforeSelectChange"/> event
    /// </summary>
    public class BeforeSelectChangeEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Cancelling through the inherited Cancel flag rejects the new selection described here.
        /// </summary>
        private Type type;
        /// <summary>
        /// Describes the selection that would take effect, not the current one.
        /// </summary>
        private Selected newSelections;
		
		/// <summary>
		/// Initializes a new <see cref="BeforeSelectChangeEventArgs"/> object.
		/// </summary>
		/// <param name="type">The type of object that is selected.</param>
		/// <param name="newSelections">The new selection collection.</param>
        public BeforeSelectChangeEventArgs( Type type, Selected newSelections )
        {
            this.type = type;
            this.newSelections = newSelections;
        }

		/// <summary>
		/// Returns the type of object that is being selected.
		/// </summary>
        public Type Type
        {
            get
            { return this.type; }
        }

		/// <summary>
		/// Returns a <see cref="Selected"/> object.
		/// </summary>
        public Selected NewSelections
        {
            get
            { return this.newSelections; }
        }
    }
}
