namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The anchor drawn at a line's end.
	/// </summary>
	public enum LineCapStyle
	{
		NoAnchor,
		ArrowAnchor
	}
}
