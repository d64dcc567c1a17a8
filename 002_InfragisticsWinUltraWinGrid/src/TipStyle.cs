namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a tool tip shows.</summary>
	public enum TipStyle
	{
		Default,
		Show,
		Hide,
	}
}
