using System;
using System.Drawing;
using System.IO;
using System.Windows.Automation;

namespace Infragistics.Win
{
	/// <summary>
	/// Shows a value that is an image, or the bytes of one; it does not edit.
	/// </summary>
	public class EmbeddableImageRenderer : EmbeddableEditorBase
	{
		internal override ControlType AutomationControlType
		{
			get { return ControlType.Image; }
		}

		public override bool CanEditType(Type type)
		{
			return false;
		}

		/// <summary>
		/// An image shows no text.
		/// </summary>
		public override string DataValueToText(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return value is Image || value is byte[] ? string.Empty : base.DataValueToText(value, owner, ownerContext);
		}

		/// <summary>
		/// The image's size, within the limits, keeping its proportions.
		/// </summary>
		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool fullSize, bool border, int maxWidth, int maxHeight)
		{
			Size size = Size.Empty;
			object value = owner.GetValue(ownerContext);
			Image image = GetImage(value);

			if (image != null)
			{
				size = image.Size;

				float scale = Math.Min(maxWidth > 0 ? (float)maxWidth / size.Width : 1f, maxHeight > 0 ? (float)maxHeight / size.Height : 1f);

				if (scale < 1f)
					size = new Size(Math.Max(1, (int)(size.Width * scale)), Math.Max(1, (int)(size.Height * scale)));

				if (image != value)
					image.Dispose();
			}

			if (border)
				size += new Size(2, 2);

			return size;
		}

		public override UIElement GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, UIElement previousElement)
		{
			ImageUIElement element = previousElement as ImageUIElement ?? new ImageUIElement(parent, null);

			element.Image = GetImage(owner.GetValue(ownerContext));
			element.Scaled = true;
			return element;
		}

		/// <summary>
		/// The value as an image: the image itself, or a new one read from its bytes; null where it is neither.
		/// </summary>
		internal static Image GetImage(object value)
		{
			byte[] bytes = value as byte[];

			if (bytes == null)
				return value as Image;

			try
			{
				using (MemoryStream stream = new MemoryStream(bytes))
				using (Image image = Image.FromStream(stream))
					return new Bitmap(image);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
