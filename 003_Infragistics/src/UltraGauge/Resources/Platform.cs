using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Text measuring.
	/// </summary>
	internal static class Platform
	{
		/// <summary>
		/// The size in pixels that the text takes in the font.
		/// </summary>
		internal static SizeF GetStringSizePixels(string text, Font font)
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				return graphics.MeasureString(text, font);
			}
		}
	}
}
