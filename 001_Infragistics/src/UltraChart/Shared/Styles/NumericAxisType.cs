namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The scale of a numeric axis.
	/// </summary>
	public enum NumericAxisType
	{
		Linear,
		Logarithmic
	}
}
