using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// What an element draws with: the element, the Graphics and its resolved appearance.
	/// </summary>
	public struct UIElementDrawParams
	{
		private UIElement element;
		private Graphics graphics;
		private Rectangle invalidRect;

		/// <summary>The element's resolved appearance; a field, so that a draw filter can change it in place.</summary>
		public AppearanceData AppearanceData;

		internal UIElementDrawParams(UIElement element, Graphics graphics, Rectangle invalidRect)
		{
			this.element = element;
			this.graphics = graphics;
			this.invalidRect = invalidRect;
			this.AppearanceData = new AppearanceData();
		}

		public UIElement Element
		{
			get { return this.element; }
		}

		public Graphics Graphics
		{
			get { return this.graphics; }
		}

		/// <summary>The part of the control being painted, in client coordinates.</summary>
		public Rectangle InvalidRect
		{
			get { return this.invalidRect; }
		}

		/// <summary>
		/// Turns a rectangle in element coordinates into the one to draw in (mirrored when right to left).
		/// </summary>
		public void AdjustForDrawing(ref Rectangle rect)
		{
			rect = this.element.AdjustRectForRightToLeft(rect);
		}

		/// <summary>
		/// Draws a border in rect, a drawing rectangle, with the appearance's border colour.
		/// </summary>
		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Rectangle rect)
		{
			DrawUtility.DrawBorders(this.graphics, borderStyle, sides, rect, this.AppearanceData.BorderColor);
		}

		/// <summary>
		/// Mirrors rect inside container, left to right, or top to bottom when vertical is true.
		/// </summary>
		public static void MirrorRect(Rectangle container, ref Rectangle rect, bool vertical)
		{
			if (vertical)
				rect.Y = container.Top + container.Bottom - rect.Bottom;
			else
				rect.X = container.Left + container.Right - rect.Right;
		}
	}
}
