namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What the header above the row selectors shows.</summary>
	public enum RowSelectorHeaderStyle
	{
		Default,
		None,
		ExtendFirstColumn,
		SeparateElement,
		ColumnChooserButton,
	}
}
