namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The dash pattern of a line.
	/// </summary>
	public enum LineDrawStyle
	{
		Solid,
		Dash,
		Dot
	}
}
