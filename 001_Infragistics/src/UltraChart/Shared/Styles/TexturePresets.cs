namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The texture pattern of a texture fill; CustomImage takes the pattern from the element's image.
	/// </summary>
	public enum TexturePresets
	{
		LightGrain,
		CustomImage
	}
}
