namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which items a filter cell's operand list offers.</summary>
	public enum FilterOperandDropDownItems
	{
		Default,
		None,
		All,
	}
}
