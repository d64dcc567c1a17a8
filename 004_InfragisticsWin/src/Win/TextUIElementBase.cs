using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An element that draws a text with its appearance's fore colour, font and text alignment.
	/// </summary>
	public abstract class TextUIElementBase : UIElement
	{
		#region Members

		private string text;
		private TextOrientationInfo textOrientation;
		private bool multiLine;
		private bool wrapText = true;
		private Size padding;

		#endregion //Members

		#region Constructor

		protected TextUIElementBase(UIElement parent, string text)
			: base(parent)
		{
			this.text = text;
		}

		#endregion //Constructor

		#region Properties

		public string Text
		{
			get { return this.text; }
			set
			{
				if (value != this.text)
				{
					this.text = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// The angle of the text; null draws it horizontally.
		/// </summary>
		public TextOrientationInfo TextOrientation
		{
			get { return this.textOrientation; }
			set { this.textOrientation = value; }
		}

		/// <summary>
		/// True draws the text's line breaks; false draws it on one line.
		/// </summary>
		public bool MultiLine
		{
			get { return this.multiLine; }
			set { this.multiLine = value; }
		}

		/// <summary>
		/// True breaks the lines of a multi-line text that are too long.
		/// </summary>
		public bool WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; }
		}

		/// <summary>
		/// The space kept free left and right (Width) and above and below (Height) the text.
		/// </summary>
		public Size Padding
		{
			get { return this.padding; }
			set { this.padding = value; }
		}

		#endregion //Properties

		#region Drawing

		/// <summary>
		/// Left empty: the element is transparent, showing its parent's background.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Left empty: the element is transparent, showing its parent's background.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}


		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			string text = this.text;
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate(-this.padding.Width, -this.padding.Height);
			drawParams.AdjustForDrawing(ref rect);

			if (string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0)
				return;

			if (!this.multiLine)
				text = text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');

			Control control = this.Control;
			Font baseFont = control == null ? Control.DefaultFont : control.Font;
			Font createdFont = drawParams.AppearanceData.CreateFont(baseFont);
			Color foreColor = drawParams.AppearanceData.ForeColor;

			if (!this.Enabled)
				foreColor = SystemColors.GrayText;
			else if (foreColor.IsEmpty)
				foreColor = SystemColors.ControlText;

			Graphics graphics = drawParams.Graphics;
			GraphicsState state = graphics.Save();

			try
			{
				using (StringFormat format = new StringFormat())
				using (Brush brush = new SolidBrush(foreColor))
				{
					format.Alignment = ToStringAlignment(drawParams.AppearanceData.TextHAlign);
					format.LineAlignment = ToStringAlignment(drawParams.AppearanceData.TextVAlign);
					format.Trimming = StringTrimming.EllipsisCharacter;

					if (!this.multiLine || !this.wrapText)
						format.FormatFlags |= StringFormatFlags.NoWrap;

					if (this.RightToLeftResolved)
						format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

					int degrees = this.textOrientation == null ? 0 : this.textOrientation.Degrees;
					SizeF box = degrees % 180 == 90 ? new SizeF(rect.Height, rect.Width) : (SizeF)rect.Size;

					graphics.IntersectClip(rect);
					graphics.TranslateTransform(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
					graphics.RotateTransform(-degrees);
					graphics.DrawString(text, createdFont ?? baseFont, brush, new RectangleF(-box.Width / 2, -box.Height / 2, box.Width, box.Height), format);
				}
			}
			finally
			{
				graphics.Restore(state);

				if (createdFont != null)
					createdFont.Dispose();
			}
		}

		private static StringAlignment ToStringAlignment(HAlign hAlign)
		{
			return hAlign == HAlign.Center ? StringAlignment.Center : hAlign == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
		}

		/// <summary>
		/// Default is the middle.
		/// </summary>
		private static StringAlignment ToStringAlignment(VAlign vAlign)
		{
			return vAlign == VAlign.Top ? StringAlignment.Near : vAlign == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Center;
		}

		#endregion //Drawing
	}
}
