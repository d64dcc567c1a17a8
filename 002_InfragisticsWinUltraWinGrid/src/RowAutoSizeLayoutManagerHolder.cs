namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Holds what a row that sizes itself to its cells lays them out with.</summary>
	internal class RowAutoSizeLayoutManagerHolder
	{
		/// <summary>The layout item of one cell of such a row.</summary>
		internal class CellLayoutItem
		{
			private readonly UltraGridRow row;
			private readonly UltraGridColumn column;

			internal CellLayoutItem( UltraGridRow row, UltraGridColumn column )
			{
				this.row = row;
				this.column = column;
			}

			internal UltraGridRow Row
			{
				get { return this.row; }
			}

			internal UltraGridColumn Column
			{
				get { return this.column; }
			}
		}
	}
}
