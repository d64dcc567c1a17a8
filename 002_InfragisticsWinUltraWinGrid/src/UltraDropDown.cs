namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A drop-down grid that columns use as their value list (column.ValueList = dropDown).</summary>
	public class UltraDropDown : UltraDropDownBase
	{
	}
}
