namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An object placed along an axis.
	/// </summary>
	public interface IHaveAxis
	{
		Axis GetAxis();
	}
}
