namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The size of a point symbol; Auto shrinks it as the points grow in number.
	/// </summary>
	public enum SymbolIconSize
	{
		Auto,
		Small,
		Medium,
		Large
	}
}
