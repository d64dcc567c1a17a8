namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The side of a funnel or pyramid its labels are drawn on.
	/// </summary>
	public enum FunnelLabelLocation
	{
		Right,
		Left
	}
}
