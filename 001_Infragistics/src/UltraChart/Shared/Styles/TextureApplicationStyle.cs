namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Whether a texture pattern is applied as it is or inverted.
	/// </summary>
	public enum TextureApplicationStyle
	{
		Normal,
		Inverse
	}
}
