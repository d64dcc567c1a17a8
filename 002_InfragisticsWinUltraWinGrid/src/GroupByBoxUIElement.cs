namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The group-by box element (declaration only: the grid's elements are not written yet).</summary>
	public class GroupByBoxUIElement : UIElement
	{
		internal GroupByBoxUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
