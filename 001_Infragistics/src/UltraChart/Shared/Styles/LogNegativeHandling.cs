namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a logarithmic axis places values at or below zero: at its minimum, or by their absolute value.
	/// </summary>
	public enum LogNegativeHandling
	{
		Minimum,
		Absolute
	}
}
