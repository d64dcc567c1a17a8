namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The unit of an annotation's bounds.
	/// </summary>
	public enum Measure
	{
		Pixels,
		Percent
	}
}
