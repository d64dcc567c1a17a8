using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Size and shape arithmetic.
	/// </summary>
	internal static class Geometry
	{
		/// <summary>
		/// The size scaled by the factor.
		/// </summary>
		internal static SizeF Inflate(SizeF size, float factor)
		{
			return new SizeF(size.Width * factor, size.Height * factor);
		}
	}
}
