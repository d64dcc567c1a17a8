namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How rows may be sized by the user.</summary>
	public enum RowSizing
	{
		Default,
		Fixed,
		Free,
		AutoFree
	}
}
