using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event arguments for the 
    /// <see cref="UltraGrid.AfterSelectChange"/> event.
    /// </summary>
    public class AfterSelectChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Reports only the kind of object whose selection changed, not which items; handlers query
        /// the grid for the current selection.
        /// </summary>
        private Type type;

		/// <summary>
		/// Initializes a new <see cref="AfterSelectChangeEventArgs"/> object.
		/// </summary>
		/// <param name="type">The type of object that has the selection.</param>
        public AfterSelectChangeEventArgs( Type type )
        {
            this.type = type;
        }

		/// <summary>
		/// Returns the type of object that has changed its selection.
		/// </summary>
        public Type Type
        {
            get
            { return this.type; }
        }
    }
}
