namespace Infragistics.Win
{
	/// <summary>
	/// An element that draws a text.
	/// </summary>
	public class TextUIElement : TextUIElementBase
	{
		public TextUIElement(UIElement parent, string text)
			: base(parent, text)
		{
		}
	}
}
