using System.Drawing;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// Draws a chart's scene for a PDF page: opaque solid fills and strokes only.
	/// </summary>
	public class PdfRenderer : GdiRenderer
	{
		protected override Brush GetBrush(PaintElement pe, Rectangle bounds)
		{
			if (pe.Fill == Color.Transparent || pe.Fill.IsEmpty)
				return Brushes.Transparent;
			return new SolidBrush(Color.FromArgb(255, pe.Fill));
		}

		protected override Pen GetPen(PaintElement pe)
		{
			return new Pen(Color.FromArgb(255, pe.Stroke), pe.StrokeWidth);
		}

		protected override Color GetTextColor(Color color)
		{
			return Color.FromArgb(255, color);
		}
	}
}
