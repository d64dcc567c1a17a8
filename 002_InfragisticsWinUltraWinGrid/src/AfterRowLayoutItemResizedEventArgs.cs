using System;
using Infragistics.Win.Layout;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event argument object for the <see cref="UltraGrid.AfterRowLayoutItemResized"/> event.
	/// </summary>
	public class AfterRowLayoutItemResizedEventArgs : EventArgs
	{
		#region Private Variables
		/// <summary>
		/// Read-only to handlers; the resize has already been applied when this is raised.
		/// </summary>
		private ILayoutItem item;

		private RowLayoutItemResizeType rowLayoutItemResizeType;
		#endregion // Private Variables

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Row layout item that is being resized.</param>
		public AfterRowLayoutItemResizedEventArgs( ILayoutItem item ) : this( item, RowLayoutItemResizeType.SizeChange, Size.Empty ) { }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Row layout item that is being resized.</param>
		/// <param name="resizeType">Indicates whether the resize is changing item's span or changing item's actual size.</param>
		public AfterRowLayoutItemResizedEventArgs( ILayoutItem item, RowLayoutItemResizeType resizeType ) : this( item, resizeType, Size.Empty ) { }

		/// <summary>
		/// Set only through the internal constructor; the public ones pass Size.Empty, which means
		/// no target size.
		/// </summary>
		private System.Drawing.Size itemTargetSize = System.Drawing.Size.Empty;
		/// <summary>
		/// Both public constructors chain here; the one-argument form also fixes the resize type to
		/// SizeChange.
		/// </summary>
		internal AfterRowLayoutItemResizedEventArgs( ILayoutItem item, RowLayoutItemResizeType resizeType, System.Drawing.Size itemTargetSize )
		{
			this.item = item;
			this.rowLayoutItemResizeType = resizeType;
			this.itemTargetSize = itemTargetSize;
		}
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// Row layout item that is being resized.
		/// </summary>
		public ILayoutItem RowLayoutItem
		{
			get{ return this.item; }
		}

		/// <summary>
		/// Indicates whether the resize is changing item's span or changing item's actual size.
		/// </summary>
		public RowLayoutItemResizeType ResizeType
		{
			get{ return this.rowLayoutItemResizeType; }
		}

		/// <summary>
		/// Internal, so only the grid reads the target size, and handlers cannot see it.
		/// </summary>
		internal System.Drawing.Size ItemTargetSize
		{
			get{ return this.itemTargetSize; }
		}
		#endregion // Properties
	}
}
