namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How an axis formats its labels: the plain data value or a custom format.
	/// </summary>
	public enum AxisItemLabelFormat
	{
		DataValue,
		Custom
	}
}
