namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How an axis spaces its tick marks: chosen, a percentage of the range, or a data interval.
	/// </summary>
	public enum AxisTickStyle
	{
		Smart,
		Percentage,
		DataInterval
	}
}
