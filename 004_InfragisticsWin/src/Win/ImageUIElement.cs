using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// An element that draws an image.
	/// </summary>
	public class ImageUIElement : ImageUIElementBase
	{
		public ImageUIElement(UIElement parent, Image image)
			: base(parent, image)
		{
		}
	}
}
