namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a filter cell takes its operand.</summary>
	public enum FilterOperandStyle
	{
		Default,
		Edit,
		DropDownList,
		Combo,
		None,
	}
}
