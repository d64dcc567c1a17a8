using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.Layout;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event argument object for the <see cref="UltraGrid.BeforeRowLayoutItemResized"/> event
	/// </summary>
	public class BeforeRowLayoutItemResizedEventArgs : CancelEventArgs
	{
		#region Private Variables
		private ILayoutItem item;
		/// <summary>
		/// Both sizes start as Size.Empty; the constructors overwrite them in every case.
		/// </summary>
		private Size oldSize = Size.Empty;
		private Size newSize = Size.Empty;

		/// <summary>
		/// The spans stay at zero, and the resize type at its default, when the three-argument
		/// constructor is used.
		/// </summary>
		private int oldSpan;
		private int newSpan;
		private RowLayoutItemResizeType rowLayoutItemResizeType;
		#endregion // Private Variables

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Row layout item that is being resized.</param>
		/// <param name="oldSize">Old size of the item.</param>
		/// <param name="newSize">New size of the item.</param>
		public BeforeRowLayoutItemResizedEventArgs( ILayoutItem item, Size oldSize, Size newSize )
		{
			this.item = item;
			this.oldSize = oldSize;
			this.newSize = newSize;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Row layout item that is being resized.</param>
		/// <param name="oldSize">Old size of the item.</param>
		/// <param name="newSize">New size of the item.</param>
		/// <param name="resizeType">Indicates whether the resize is changing item's span or changing item's actual size.</param>
		/// <param name="oldSpan">Old col span of the item.</param>
		/// <param name="newSpan">New col span of the item.</param>
		public BeforeRowLayoutItemResizedEventArgs( ILayoutItem item, Size oldSize, Size newSize, RowLayoutItemResizeType resizeType, int oldSpan, int newSpan )
		{
			this.item = item;
			this.oldSize = oldSize;
			this.newSize = newSize;
			this.rowLayoutItemResizeType = resizeType;
			this.oldSpan = oldSpan;
			this.newSpan = newSpan;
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
		/// Old size of the item.
		/// </summary>
		public Size OldSize
		{
			get{ return this.oldSize; }
		}

		/// <summary>
		/// New size of the item.
		/// </summary>
		public Size NewSize
		{
			get{ return this.newSize; }
			set
			{
				// A negative Width or Height is refused.
				if ( value.Width   < 0 ||
					 value.Height  < 0 )
				{
					// The parameter name and the rejected value are carried in the exception for
					// the handler that set them.
					throw new ArgumentOutOfRangeException( "NewSize", value, "Width or Height of the size can't be less than 0!" );
				}
				this.newSize = value;
			}
		}

		/// <summary>
		/// Old col span of the item.
		/// </summary>
		public int OldSpan
		{
			get{ return this.oldSpan; }
		}

		/// <summary>
		/// New col span to assign to the item.
		/// </summary>
		public int NewSpan
		{
			get{ return this.newSpan; }
			// No range check is made, unlike NewSize; any int, including zero or a negative
			// number, is stored.
			set{ this.newSpan = value; }
		}

		/// <summary>
		/// Indicates whether the resize is changing item's span or changing item's actual size.
		/// </summary>
		public RowLayoutItemResizeType ResizeType
		{
			get{ return this.rowLayoutItemResizeType; }
		}
		#endregion // Properties
	}
}
