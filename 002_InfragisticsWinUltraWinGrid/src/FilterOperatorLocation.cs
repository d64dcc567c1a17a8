namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a filter cell shows its operator.</summary>
	public enum FilterOperatorLocation
	{
		Default,
		WithOperand,
		AboveOperand,
		Hidden,
	}
}
