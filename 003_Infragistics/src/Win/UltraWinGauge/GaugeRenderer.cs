/*
 * Draws each primitive of the scene in collection order, so later ones paint over earlier ones.
 * Text goes through DrawText, while polygons and ellipses become a path that is filled with the
 * primitive's brush and then outlined with its stroke.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// Draws a scene of primitives with GDI+, in the scene's order.
	/// </summary>
	internal static class GaugeRenderer
	{
		internal static void Draw(Graphics graphics, PrimitiveCollection scene)
		{
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			foreach (Primitive primitive in scene)
			{
				Text text = primitive as Text;
				if (text != null)
				{
					DrawText(graphics, text);
					continue;
				}

				using (GraphicsPath path = new GraphicsPath())
				{
					StrokeElement stroke;
					Polygon polygon = primitive as Polygon;
					if (polygon != null)
					{
						if (polygon.Points.Count < 2)
							continue;

						path.AddLines(polygon.Points.ToArray());
						// Two points stay an open line; three or more are closed back to the first
						// point.
						if (polygon.Points.Count > 2)
							path.CloseFigure();

						stroke = polygon.StrokeElement;
					}
					else
					{
						// Every primitive that is neither Text nor Polygon is treated as an
						// Ellipse, and the cast throws for any other type.
						path.AddEllipse(primitive.Bounds);
						stroke = ((Ellipse)primitive).StrokeElement;
					}

					if (primitive.BrushElement != null)
					{
						// The brush is sized to the path's bounds, and the fill comes before the
						// outline so the outline stays on top.
						using (Brush brush = primitive.BrushElement.CreateBrush(path.GetBounds()))
							graphics.FillPath(brush, path);
					}

					if (stroke != null && stroke.Color.A > 0 && stroke.Thickness > 0)
					{
						using (Pen pen = new Pen(stroke.Color, stroke.Thickness))
							graphics.DrawPath(pen, path);
					}
				}
			}
		}

		/// <summary>
		/// Draws the text centred in its bounds, turned by its rotation angle; black without a brush.
		/// </summary>
		private static void DrawText(Graphics graphics, Text text)
		{
			Rectangle bounds = text.Bounds;
			// Saving the state keeps the translate and rotate from reaching later primitives.
			GraphicsState state = graphics.Save();
			using (Brush brush = text.BrushElement != null ? text.BrushElement.CreateBrush(bounds) : new SolidBrush(Color.Black))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				// Moving the origin to the centre makes the rotation turn about the centre, and
				// the centred format draws the text around that origin.
				graphics.TranslateTransform(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
				graphics.RotateTransform((float)text.RotationAngle);
				graphics.DrawString(text.TextString, text.Font, brush, PointF.Empty, format);
			}

			graphics.Restore(state);
		}
	}
}
