using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A drag of column headers of a band into a grid.</summary>
	internal class DragStrategyColumn
	{
		private UltraGrid grid;
		private List<ColumnHeader> dragItems = new List<ColumnHeader>( );

		internal DragStrategyColumn( UltraGridBand band, UltraGrid grid )
		{
			this.grid = grid;
		}

		/// <summary>The headers being dragged.</summary>
		internal List<ColumnHeader> DragItems
		{
			get { return this.dragItems; }
		}

		internal UltraGrid Grid
		{
			get { return this.grid; }
		}
	}
}
