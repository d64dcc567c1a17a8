namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether bands found when binding show or start hidden.</summary>
	public enum NewBandLoadStyle
	{
		Default,
		Show,
		Hide,
	}
}
