namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An object that is filled and stroked by a PaintElement.
	/// </summary>
	public interface IProvidePaintElement
	{
		PaintElement PE { get; }
	}
}
