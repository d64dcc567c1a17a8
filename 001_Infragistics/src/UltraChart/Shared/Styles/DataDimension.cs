namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Which values of the data a range is taken from.
	/// </summary>
	public enum DataDimension
	{
		XValues,
		YValues
	}
}
