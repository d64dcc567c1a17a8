namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where merged cells draw their content.</summary>
	public enum MergedCellContentArea
	{
		Default,
		VirtualRect,
		VisibleRect,
	}
}
