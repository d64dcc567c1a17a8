namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The symbol drawn at a data point: None draws the appearance's character instead, Random picks one of the six shapes.
	/// </summary>
	public enum SymbolIcon
	{
		None,
		Random,
		Circle,
		Square,
		Diamond,
		Triangle,
		Cross,
		X
	}
}
