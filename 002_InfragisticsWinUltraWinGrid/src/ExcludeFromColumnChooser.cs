namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a column is left out of the column chooser.</summary>
	public enum ExcludeFromColumnChooser
	{
		Default,
		False,
		True,
	}
}
