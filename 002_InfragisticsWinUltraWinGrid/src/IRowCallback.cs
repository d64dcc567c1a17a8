namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Called for each row of a traversal; returning false stops it.</summary>
	internal interface IRowCallback
	{
		bool ProcessRow( UltraGridRow row );
	}
}
