namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The direction or shape of a gradient fill.
	/// </summary>
	public enum GradientStyle
	{
		None,
		Default,
		Horizontal,
		Vertical,
		ForwardDiagonal,
		BackwardDiagonal,
		HorizontalBump,
		VerticalBump,
		Circular,
		Rectangular,
		Elliptical,
		Raise
	}
}
