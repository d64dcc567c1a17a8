using System.Drawing;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// The output's resolution and text measuring at it.
	/// </summary>
	public static class Platform
	{
		private static SizeF dpi = SizeF.Empty;

		/// <summary>The DPI of an export under way; empty for the screen.</summary>
		public static SizeF DPI
		{
			get { return dpi; }
			set { dpi = value; }
		}

		public static SizeF GetStringSizePixels(string text, Font font)
		{
			return GetStringSizePixels(text, font, 0, null);
		}

		/// <summary>
		/// The size the text takes in the font at DPI, wrapped at width pixels when width is above 0.
		/// </summary>
		public static SizeF GetStringSizePixels(string text, Font font, int width, StringFormat format)
		{
			if (string.IsNullOrEmpty(text))
				return SizeF.Empty;

			using (Bitmap bitmap = new Bitmap(1, 1))
			{
				if (!dpi.IsEmpty)
					bitmap.SetResolution(dpi.Width, dpi.Height);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					if (width > 0)
						return graphics.MeasureString(text, font, width, format);
					return graphics.MeasureString(text, font, new PointF(0, 0), format);
				}
			}
		}
	}
}
