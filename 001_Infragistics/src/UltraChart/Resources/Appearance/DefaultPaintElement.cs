/*
 * Holds a fixed set of paint defaults. The constructor takes every value once, and the get-only
 * properties return those values unchanged.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The fixed defaults a PaintElement starts from and resets to.
	/// </summary>
	internal class DefaultPaintElement
	{
		/// <summary>
		/// Arguments map one to one, by position, onto the properties. The three opacity bytes
		/// share one type and the three colours another, so passing two of them in swapped order
		/// still compiles.
		/// </summary>
		internal DefaultPaintElement(byte fillOpacity, byte fillStopOpacity, byte strokeOpacity, int strokeWidth, Color stroke, bool shadow, Color fill, Color fillStopColor, WrapMode imageWrapMode, FillHatchStyle hatch, GradientStyle fillGradientStyle, PaintElementType elementType)
		{
			this.FillOpacity = fillOpacity;
			this.FillStopOpacity = fillStopOpacity;
			this.StrokeOpacity = strokeOpacity;
			this.StrokeWidth = strokeWidth;
			this.Stroke = stroke;
			this.Shadow = shadow;
			this.Fill = fill;
			this.FillStopColor = fillStopColor;
			this.ImageWrapMode = imageWrapMode;
			this.Hatch = hatch;
			this.FillGradientStyle = fillGradientStyle;
			this.ElementType = elementType;
		}

		internal byte FillOpacity { get; }
		internal byte FillStopOpacity { get; }
		internal byte StrokeOpacity { get; }
		internal int StrokeWidth { get; }
		internal Color Stroke { get; }
		internal bool Shadow { get; }
		internal Color Fill { get; }
		internal Color FillStopColor { get; }
		internal WrapMode ImageWrapMode { get; }
		internal FillHatchStyle Hatch { get; }
		internal GradientStyle FillGradientStyle { get; }
		internal PaintElementType ElementType { get; }
		/// <summary>
		/// Not set through the constructor: every instance reports StretchedFit.
		/// </summary>
		internal ImageFitStyle ImageFitStyle { get { return ImageFitStyle.StretchedFit; } }
	}
}
