/*
 * Stores a width and a target flag for a RowLayoutColumnInfo, and ApplyNewWidth later writes that
 * width into its preferred cell size or preferred label size while keeping the current height.
 */
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowLayoutColumnInfoWidthHelper struct

	internal struct RowLayoutColumnInfoWidthHelper
	{
		#region Member Variables

		/// <summary>
		/// Chooses what ApplyNewWidth changes: true sets PreferredCellSize, false sets
		/// PreferredLabelSize.
		/// </summary>
		public bool setPreferredCellSize;
		public RowLayoutColumnInfo rowLayoutColumnInfo;
		public int newWidth;

		#endregion // Member Variables

		#region Constructor

		internal RowLayoutColumnInfoWidthHelper( bool setPreferredCellSize, RowLayoutColumnInfo rowLayoutColumnInfo, int newWidth )
		{
			this.setPreferredCellSize = setPreferredCellSize;
			this.rowLayoutColumnInfo = rowLayoutColumnInfo;
			this.newWidth = newWidth;
		}

		#endregion // Constructor

		#region ApplyNewWidth

		internal void ApplyNewWidth( ) 
		{
			// Only the width changes: a new Size is built from newWidth and the current height, so
			// newWidth 80 on a 100x20 size gives 80x20.
			if ( this.setPreferredCellSize )
				this.rowLayoutColumnInfo.PreferredCellSize = new Size( this.newWidth, this.rowLayoutColumnInfo.PreferredCellSize.Height );
			else
				this.rowLayoutColumnInfo.PreferredLabelSize = new Size( this.newWidth, this.rowLayoutColumnInfo.PreferredLabelSize.Height );
		}

		#endregion // ApplyNewWidth
	}

	#endregion // RowLayoutColumnInfoWidthHelper struct
}
