using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A text placed in a rectangle, or aligned about a point, in a label style.
	/// </summary>
	public class Text : Primitive
	{
		public LabelStyle labelStyle;
		/// <summary>The rectangle the text is laid out in; empty-sized for a text at a point.</summary>
		public Rectangle bounds;
		public string text;
		private bool fitsInBox = true;

		public Text(Rectangle bounds, string text, LabelStyle labelStyle)
		{
			this.bounds = bounds;
			this.text = text;
			this.labelStyle = labelStyle;
		}

		public Text(Point point, string text, LabelStyle labelStyle) : this(new Rectangle(point, Size.Empty), text, labelStyle)
		{
		}

		/// <summary>Whether the text's rectangle is filled white behind it.</summary>
		public bool FitsInBox
		{
			get { return this.fitsInBox; }
			set { this.fitsInBox = value; }
		}
	}
}
