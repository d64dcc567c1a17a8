namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The group-by box element (the grid shows none yet: the layout only looks for one).</summary>
	public class GroupByBoxUIElement : UIElement
	{
		internal GroupByBoxUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
