		   			   
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event arguments object for the BeforeRowResize event
	/// </summary>
	public class BeforeRowResizeEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Initializes a new BeforeRowResizeEventArgs object
		/// </summary>
		public BeforeRowResizeEventArgs( UltraGridRow row, int newHeight )
		{
			// The proposed height is read-only; a handler can cancel the resize but cannot change
			// the value.
			this.row = row;
			this.newHeight = newHeight;
		}

		private int newHeight;
		private UltraGridRow row;

		/// <summary>
		/// Gets the new height of the resized row
		/// </summary>
		public int NewHeight
		{
			get
			{ return this.newHeight; }
		}

		/// <summary>
		/// Returns the UltraGridRow being resized
		/// </summary>
		public UltraGridRow Row
		{
			get
			{ return this.row; }
		}
	}
}
