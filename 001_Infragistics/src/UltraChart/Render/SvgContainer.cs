/*
 * Writes chart primitives into an SVG document through an XmlWriter. Calls must run in order:
 * CreateFile opens the stream and the svg root element, Add is called once per primitive, and
 * CloseFile closes any open group, the root and the document. Add sends each primitive down one
 * path. A GraphicsContext opens or ends a clip group, Text becomes a text element, a PointSet with
 * a font draws one character per point, and any other primitive with a PaintElement becomes a path
 * element. The inGroup flag and clipCount are shared across calls, so each clip group is closed
 * before the next one opens and every clipPath id is unique.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// Writes the primitives a renderer hands it as an SVG document.
	/// </summary>
	public class SvgContainer
	{
		private const string SvgNamespace = "http://www.w3.org/2000/svg";
		private Stream stream;
		/// <summary>
		/// True only when CreateFile created the file itself; CloseFile then closes the stream
		/// whatever its argument says.
		/// </summary>
		private bool ownsStream;
		private XmlWriter writer;
		/// <summary>
		/// True while a clip group element is open; the next WriteClip or CloseFile must close it
		/// first so the elements nest.
		/// </summary>
		private bool inGroup;
		/// <summary>
		/// Gives each clipPath a distinct id: clip0, clip1, and so on.
		/// </summary>
		private int clipCount;

		/// <summary>
		/// Starts the document on the stream, or on a new file of the name when the stream is null.
		/// </summary>
		public void CreateFile(Stream stream, string fileName, IChartComponent component, int width, int height, object options)
		{
			// Set before the coalesce below, so a caller's stream is never marked as owned.
			this.ownsStream = stream == null;
			this.stream = stream ?? File.Create(fileName);
			// UTF8Encoding(false) writes no byte order mark; CloseOutput false keeps the stream
			// open when the writer closes, leaving that choice to CloseFile.
			this.writer = XmlWriter.Create(this.stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false });
			this.writer.WriteStartDocument();
			this.writer.WriteStartElement("svg", SvgNamespace);
			this.writer.WriteAttributeString("version", "1.1");
			this.writer.WriteAttributeString("width", Num(width));
			this.writer.WriteAttributeString("height", Num(height));
		}

		/// <summary>Ends the document; the stream is closed when asked or when the file was ours.</summary>
		public void CloseFile(bool closeStream)
		{
			// The open clip group must end before the root element does.
			if (this.inGroup)
				this.writer.WriteEndElement();
			this.writer.WriteEndElement();
			this.writer.WriteEndDocument();
			this.writer.Close();
			if (closeStream || this.ownsStream)
				this.stream.Close();
		}

		internal void Add(Primitive primitive)
		{
			// Only the first matching branch runs, so a GraphicsContext never reaches the shape
			// branch.
			GraphicsContext context = primitive as GraphicsContext;
			Text text = primitive as Text;
			PointSet set = primitive as PointSet;
			if (context != null)
				this.WriteClip(context);
			else if (text != null)
			{
				Rectangle r = text.bounds;
				LabelStyle style = text.labelStyle ?? new LabelStyle();
				// The white box is drawn before the text so the text sits on top of it.
				if (text.FitsInBox && r.Width > 0 && r.Height > 0)
					this.WriteRect(r, Color.White);
				// The offset comes after the box, so the box keeps the original bounds and only
				// the text moves by Dx,Dy.
				r.Offset(style.Dx, style.Dy);
				this.WriteText(text.text, style.Font, style.FontColor, r, style.HorizontalAlign, style.VerticalAlign, GdiRenderer.GetAngle(style));
			}
			else if (set != null && set.font != null)
			{
				foreach (DataPoint dp in set.points)
				{
					// A zero-size rectangle at the point makes the centred anchor fall exactly on
					// the point.
					if (!dp.Empty)
						this.WriteText(set.character.ToString(), set.font, set.PE != null ? set.PE.Fill : Color.Black, new Rectangle(dp.point, Size.Empty), StringAlignment.Center, StringAlignment.Center, 0);
				}
			}
			else if (primitive.PE != null)
				this.WriteShape(primitive);
		}

		private void WriteClip(GraphicsContext context)
		{
			if (this.inGroup)
				this.writer.WriteEndElement();
			// A context that does not clip ends the previous group and opens none, so the
			// primitives after it are unclipped.
			this.inGroup = context.Clips;
			if (!this.inGroup)
				return;

			// Post-increment: the first id is clip0.
			string id = "clip" + this.clipCount++;
			Rectangle r = context.GetClipBounds();
			this.writer.WriteStartElement("clipPath", SvgNamespace);
			this.writer.WriteAttributeString("id", id);
			// Color.Empty leaves out the fill attribute; the rect only defines the clip shape.
			this.WriteRect(r, Color.Empty);
			this.writer.WriteEndElement();
			this.writer.WriteStartElement("g", SvgNamespace);
			this.writer.WriteAttributeString("clip-path", "url(#" + id + ")");
		}

		private void WriteRect(Rectangle r, Color fill)
		{
			this.writer.WriteStartElement("rect", SvgNamespace);
			this.writer.WriteAttributeString("x", Num(r.X));
			this.writer.WriteAttributeString("y", Num(r.Y));
			this.writer.WriteAttributeString("width", Num(r.Width));
			this.writer.WriteAttributeString("height", Num(r.Height));
			if (!fill.IsEmpty)
				this.writer.WriteAttributeString("fill", Hex(fill));
			this.writer.WriteEndElement();
		}

		private void WriteShape(Primitive primitive)
		{
			PaintElement pe = primitive.PE;
			using (GraphicsPath path = primitive.GetPath())
			{
				// A null or empty path writes nothing.
				if (path == null || path.PointCount == 0)
					return;

				this.writer.WriteStartElement("path", SvgNamespace);
				this.writer.WriteAttributeString("d", PathData(path));
				// A fill whose alpha is 0 is written as fill none rather than as a transparent
				// colour.
				bool filled = primitive.Filled && pe.ElementType != PaintElementType.None && pe.Fill.A > 0;
				this.writer.WriteAttributeString("fill", filled ? Hex(pe.Fill) : "none");
				if (filled)
					this.writer.WriteAttributeString("fill-opacity", Num(pe.FillOpacity / 255.0));
				// A zero width writes no stroke attributes at all.
				if (pe.StrokeWidth > 0)
				{
					this.writer.WriteAttributeString("stroke", Hex(pe.Stroke));
					this.writer.WriteAttributeString("stroke-width", Num(pe.StrokeWidth));
					this.writer.WriteAttributeString("stroke-opacity", Num(pe.StrokeOpacity / 255.0));
					DashStyle dash = GdiRenderer.GetDashStyle(primitive.lineStyle);
					// Dot maps to 1,2; every other dash style that is not solid maps to 6,3.
					if (dash != DashStyle.Solid)
						this.writer.WriteAttributeString("stroke-dasharray", dash == DashStyle.Dot ? "1,2" : "6,3");
				}
				this.writer.WriteEndElement();
			}
		}

		private void WriteText(string text, Font font, Color color, Rectangle r, StringAlignment horizontal, StringAlignment vertical, float angle)
		{
			// Null or empty text writes no element.
			if (string.IsNullOrEmpty(text))
				return;

			// Anchor point taken from the alignment: with r = (10,20,100,40) and both alignments
			// centred, x = 60 and y = 40.
			float x = horizontal == StringAlignment.Near ? r.Left : horizontal == StringAlignment.Far ? r.Right : r.X + r.Width / 2f;
			float y = vertical == StringAlignment.Near ? r.Top : vertical == StringAlignment.Far ? r.Bottom : r.Y + r.Height / 2f;
			this.writer.WriteStartElement("text", SvgNamespace);
			this.writer.WriteAttributeString("x", Num(x));
			this.writer.WriteAttributeString("y", Num(y));
			this.writer.WriteAttributeString("text-anchor", horizontal == StringAlignment.Near ? "start" : horizontal == StringAlignment.Far ? "end" : "middle");
			this.writer.WriteAttributeString("dominant-baseline", vertical == StringAlignment.Near ? "hanging" : vertical == StringAlignment.Far ? "text-after-edge" : "central");
			if (font != null)
			{
				this.writer.WriteAttributeString("font-family", font.FontFamily.Name);
				// Points converted to pixels at 96 per inch: 9pt gives 12.
				this.writer.WriteAttributeString("font-size", Num(font.SizeInPoints * 96 / 72));
				if (font.Bold)
					this.writer.WriteAttributeString("font-weight", "bold");
			}
			this.writer.WriteAttributeString("fill", Hex(color));
			if (angle != 0)
				this.writer.WriteAttributeString("transform", "rotate(" + Num(angle) + " " + Num(x) + " " + Num(y) + ")");
			this.writer.WriteString(text);
			this.writer.WriteEndElement();
		}

		/// <summary>The path as SVG path data: moves, lines, cubic curves and closes.</summary>
		private static string PathData(GraphicsPath path)
		{
			PointF[] points = path.PathPoints;
			byte[] types = path.PathTypes;
			StringBuilder d = new StringBuilder();
			for (int i = 0; i < points.Length; i++)
			{
				// The low three bits hold the GDI+ point type (0 start, 1 line, 3 Bézier); bit
				// 0x80 marks the point that closes a subpath.
				int type = types[i] & 0x07;
				// A cubic segment writes points i and i+1 as control points and then steps i by 2,
				// so its end point is written below. With fewer than three points left, the point
				// falls through to L.
				if (type == 3 && i + 2 < points.Length)
				{
					d.Append("C" + Num(points[i].X) + "," + Num(points[i].Y) + " " + Num(points[i + 1].X) + "," + Num(points[i + 1].Y) + " ");
					i += 2;
				}
				else
					d.Append(type == 0 ? "M" : "L");
				d.Append(Num(points[i].X) + "," + Num(points[i].Y) + " ");
				// Checked after any step, so the close mark is read from the segment's end point.
				if ((types[i] & 0x80) != 0)
					d.Append("Z ");
			}
			return d.ToString().TrimEnd();
		}

		private static string Hex(Color color)
		{
			// Alpha is dropped; opacity is written in its own attributes.
			return "#" + color.R.ToString("x2") + color.G.ToString("x2") + color.B.ToString("x2");
		}

		private static string Num(double value)
		{
			// Two decimals with the invariant culture, so the separator is always a dot: 1/3 gives
			// 0.33.
			return Math.Round(value, 2).ToString(CultureInfo.InvariantCulture);
		}
	}
}
