namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>When a change such as a new sort or filter is applied to the rows.</summary>
	public enum ProcessMode
	{
		Lazy,
		Synchronous,
		SynchronousExpanded,
	}
}
