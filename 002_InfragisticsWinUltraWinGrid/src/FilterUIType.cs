namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a band offers row filtering: by the headers' filter buttons, or by a filter row under the headers.</summary>
	public enum FilterUIType
	{
		Default,
		HeaderIcons,
		FilterRow,
	}
}
