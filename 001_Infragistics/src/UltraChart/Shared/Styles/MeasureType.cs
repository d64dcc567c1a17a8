namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The unit of a bound: pixels or a percentage of the whole.
	/// </summary>
	public enum MeasureType
	{
		Pixels,
		Percentage
	}
}
