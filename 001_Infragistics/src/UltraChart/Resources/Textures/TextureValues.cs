using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Textures
{
	/// <summary>
	/// Brightness patterns (rows × columns of 0..255) that texture fills tile with the fill colour.
	/// </summary>
	internal static class TextureValues
	{
		private const int Size = 16;

		/// <summary>A grain made in code: scattered brightness up to 40 per step of the preset.</summary>
		internal static byte[,] FromPreset(TexturePresets preset)
		{
			int strength = 40 * ((int)preset + 1);
			byte[,] values = new byte[Size, Size];
			for (int row = 0; row < Size; row++)
				for (int col = 0; col < Size; col++)
					values[row, col] = (byte)((row * 7919 + col * 104729) * 2654435761L % 1000 * strength / 1000);
			return values;
		}

		/// <summary>The brightness of each pixel of a custom texture image.</summary>
		internal static byte[,] FromImage(Bitmap image)
		{
			byte[,] values = new byte[image.Height, image.Width];
			for (int row = 0; row < image.Height; row++)
			{
				for (int col = 0; col < image.Width; col++)
				{
					Color c = image.GetPixel(col, row);
					values[row, col] = (byte)((c.R + c.G + c.B) / 3);
				}
			}
			return values;
		}

		internal static byte[,] Invert(byte[,] values)
		{
			byte[,] inverted = new byte[values.GetLength(0), values.GetLength(1)];
			for (int row = 0; row < values.GetLength(0); row++)
				for (int col = 0; col < values.GetLength(1); col++)
					inverted[row, col] = (byte)(255 - values[row, col]);
			return inverted;
		}
	}
}
