namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How much of the drawn chart a change makes stale.
	/// </summary>
	public enum CacheLevel
	{
		LayerLevelCache
	}
}
