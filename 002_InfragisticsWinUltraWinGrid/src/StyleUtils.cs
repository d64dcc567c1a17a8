namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Application style helpers of the grid.</summary>
	internal static class StyleUtils
	{
		/// <summary>Drops the style values the layout has resolved; none are cached until application styles come in.</summary>
		internal static void DirtyCachedPropertyVals( UltraGridLayout layout )
		{
		}
	}
}
