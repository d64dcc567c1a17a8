namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The direction text is drawn in.
	/// </summary>
	public enum TextOrientation
	{
		Horizontal,
		VerticalLeftFacing,
		VerticalRightFacing,
		VerticalUpward,
		Custom
	}
}
