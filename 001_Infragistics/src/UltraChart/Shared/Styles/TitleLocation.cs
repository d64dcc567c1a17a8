namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The side of the chart a title stands on.
	/// </summary>
	public enum TitleLocation
	{
		Top,
		Left,
		Right,
		Bottom
	}
}
