namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How an image fills its bounds.
	/// </summary>
	public enum ImageFitStyle
	{
		StretchedFit,
		Centered,
		Tiled
	}
}
