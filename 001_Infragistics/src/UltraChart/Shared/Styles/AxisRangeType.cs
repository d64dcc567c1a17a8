namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Whether an axis takes its range from the data or from its own minimum and maximum.
	/// </summary>
	public enum AxisRangeType
	{
		Automatic,
		Custom
	}
}
