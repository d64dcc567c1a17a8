namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a tree map lays out its tiles.
	/// </summary>
	public enum TreeMapType
	{
		Rectangular
	}
}
