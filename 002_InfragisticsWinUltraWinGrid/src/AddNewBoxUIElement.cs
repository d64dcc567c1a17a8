namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The add-new box element (declaration only: the grid's elements are not written yet).</summary>
	public class AddNewBoxUIElement : UIElement
	{
		internal AddNewBoxUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
