namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How the bands of the grid are laid out.</summary>
	public enum ViewStyleBand
	{
		Default,
		Vertical,
		Horizontal,
		OutlookGroupBy,
	}
}
