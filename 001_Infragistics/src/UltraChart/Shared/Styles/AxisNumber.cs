namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Which of the four axes: the primary or secondary x or y axis.
	/// </summary>
	public enum AxisNumber
	{
		X_Axis,
		Y_Axis,
		X2_Axis,
		Y2_Axis
	}
}
