namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The add-new box element (the grid shows none yet: the layout only looks for one).</summary>
	public class AddNewBoxUIElement : UIElement
	{
		internal AddNewBoxUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
