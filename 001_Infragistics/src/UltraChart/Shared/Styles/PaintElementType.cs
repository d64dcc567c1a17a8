namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a paint element fills; the values are bits, so a set of kinds can be named at once.
	/// </summary>
	[System.Flags]
	public enum PaintElementType
	{
		None = 0,
		SolidFill = 1,
		Gradient = 2,
		Hatch = 4,
		Image = 8,
		Texture = 16,
		CustomBrush = 32
	}
}
