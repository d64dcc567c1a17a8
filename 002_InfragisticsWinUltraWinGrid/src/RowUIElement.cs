namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element of a row (declaration only: the grid's elements are not written yet).</summary>
	public class RowUIElement : UIElement
	{
		internal RowUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
