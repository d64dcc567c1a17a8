namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a stepwise traversal stands: a rows collection and the index of its next row.</summary>
	internal class RowContext
	{
		internal readonly RowsCollection Rows;
		internal int Index;

		internal RowContext(RowsCollection rows, int index)
		{
			this.Rows = rows;
			this.Index = index;
		}
	}
}
