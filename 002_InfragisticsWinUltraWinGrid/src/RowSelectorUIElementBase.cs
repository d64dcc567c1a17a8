namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the row selector elements (declaration only: the grid's elements are not written yet).</summary>
	public class RowSelectorUIElementBase : UIElement
	{
		internal RowSelectorUIElementBase(UIElement parent) : base(parent)
		{
		}
	}
}
