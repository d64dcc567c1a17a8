namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The order a hierarchical chart sorts its values in.
	/// </summary>
	public enum SortStyle
	{
		Ascending,
		Descending
	}
}
