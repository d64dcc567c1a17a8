namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which kinds of rows a row walk counts.</summary>
	[System.Flags]
	public enum IncludeRowTypes
	{
		DataRowsOnly = 0,
		SpecialRows = 1,
	}
}
