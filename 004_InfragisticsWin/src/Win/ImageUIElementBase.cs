using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	/// <summary>
	/// An element that draws an image, faded when disabled.
	/// </summary>
	public abstract class ImageUIElementBase : UIElement
	{
		private Image image;
		private bool scaled;

		protected ImageUIElementBase(UIElement parent, Image image)
			: base(parent)
		{
			this.image = image;
		}

		public Image Image
		{
			get { return this.image; }
			set
			{
				if (value != this.image)
				{
					this.image = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// True shrinks an image larger than the element to fit, keeping its proportions; false cuts it off.
		/// </summary>
		public bool Scaled
		{
			get { return this.scaled; }
			set { this.scaled = value; }
		}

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

		/// <summary>
		/// Draws the image at the appearance's image alignment, centred by default.
		/// </summary>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.RectInsideBorders;

			if (this.image == null || rect.Width <= 0 || rect.Height <= 0)
				return;

			Size size = this.image.Size;

			if (this.scaled && (size.Width > rect.Width || size.Height > rect.Height))
			{
				float scale = System.Math.Min((float)rect.Width / size.Width, (float)rect.Height / size.Height);
				size = new Size(System.Math.Max(1, (int)(size.Width * scale)), System.Math.Max(1, (int)(size.Height * scale)));
			}

			HAlign hAlign = drawParams.AppearanceData.ImageHAlign;
			VAlign vAlign = drawParams.AppearanceData.ImageVAlign;
			Rectangle imageRect = new Rectangle(rect.Location, size);
			DrawUtility.AdjustHAlign(hAlign == HAlign.Default ? HAlign.Center : hAlign, ref imageRect, rect);
			DrawUtility.AdjustVAlign(vAlign == VAlign.Default ? VAlign.Middle : vAlign, ref imageRect, rect);

			Rectangle dest = Rectangle.Intersect(imageRect, rect);

			if (dest.IsEmpty)
				return;

			float scaleX = (float)this.image.Width / imageRect.Width;
			float scaleY = (float)this.image.Height / imageRect.Height;
			RectangleF source = new RectangleF((dest.X - imageRect.X) * scaleX, (dest.Y - imageRect.Y) * scaleY, dest.Width * scaleX, dest.Height * scaleY);

			drawParams.AdjustForDrawing(ref dest);

			using (ImageAttributes attributes = new ImageAttributes())
			{
				if (!this.Enabled)
					attributes.SetColorMatrix(new ColorMatrix { Matrix33 = 0.4f });

				drawParams.Graphics.DrawImage(this.image, dest, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
			}
		}
	}
}
