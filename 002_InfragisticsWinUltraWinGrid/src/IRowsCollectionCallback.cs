namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Called for each rows collection of a traversal before its rows; returning false skips it.</summary>
	internal interface IRowsCollectionCallback
	{
		bool ProcessRowsCollection( RowsCollection rows );
	}
}
