namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The kinds of rows a band's row enumerator returns.</summary>
	internal enum GridRowType
	{
		DataRow
	}
}
