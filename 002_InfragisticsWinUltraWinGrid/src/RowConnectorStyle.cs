namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How the lines that join sibling rows are drawn.</summary>
	public enum RowConnectorStyle
	{
		Default,
		None,
		Dotted,
	}
}
