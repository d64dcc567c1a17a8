/*
 * Builds an uncompressed SWF movie in memory. CreateFile records the size and clears earlier tags.
 * Add then turns each primitive's flattened outline into a DefineShape3 tag and a PlaceObject2
 * tag; the GdiRenderer calls it for each visible primitive while the container is set. CloseFile
 * finally wraps the tags in the header and stage rectangle and appends a ShowFrame tag and an End
 * tag. Coordinates are pixels times 20, the twips SWF measures in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// Writes the shapes a renderer hands it as a one-frame SWF movie of solid-filled or stroked shapes.
	/// </summary>
	public class FlashContainer
	{
		/// <summary>
		/// Twips per pixel: a 400-pixel width is written as 8000.
		/// </summary>
		private const int Twips = 20;
		private string fileName;
		private int width;
		private int height;
		private List<byte> tags = new List<byte>();
		/// <summary>
		/// Holds the last shape id given out. Ids start at 1 and also serve as depths.
		/// </summary>
		private int shapeCount;

		public void CreateFile(string fileName, IChartComponent component, int width, int height, object options)
		{
			this.fileName = fileName;
			this.width = width;
			this.height = height;
			this.tags.Clear();
			this.shapeCount = 0;
		}

		/// <summary>
		/// Writes the movie to the stream, or to the file named at CreateFile when it is null.
		/// </summary>
		public void CloseFile(Stream stream, IChartComponent component)
		{
			List<bool> bits = new List<bool>();
			// The stage rectangle runs from 0 to the size in twips.
			WriteRect(bits, 0, this.width * Twips, 0, this.height * Twips);
			List<byte> body = new List<byte>(Pack(bits));
			// These bytes fill the header's frame rate and frame count fields. The shape and place
			// tags follow, in the order Add made them.
			body.AddRange(new byte[] { 0, 12, 1, 0 });
			body.AddRange(this.tags);
			// Tag 1 shows the frame and tag 0 ends the movie.
			AddTag(body, 1, new byte[0]);
			AddTag(body, 0, new byte[0]);

			List<byte> file = new List<byte>(Encoding.ASCII.GetBytes("FWS"));
			file.Add(6);
			// The length counts the whole file: the three signature bytes, the version byte and
			// these four length bytes make up the 8.
			file.AddRange(BitConverter.GetBytes((uint)(body.Count + 8)));
			file.AddRange(body);
			if (stream != null)
				stream.Write(file.ToArray(), 0, file.Count);
			else
				File.WriteAllBytes(this.fileName, file.ToArray());
		}

		/// <summary>
		/// Adds the primitive's outline as a shape (DefineShape3) placed above the ones before.
		/// </summary>
		internal void Add(Primitive primitive)
		{
			PaintElement pe = primitive.PE;
			// Text is not written. A primitive without a paint element, with an empty path, or
			// with neither fill nor stroke is skipped too.
			if (pe == null || primitive is Text)
				return;

			using (GraphicsPath path = primitive.GetPath())
			{
				if (path == null || path.PointCount == 0)
					return;

				// A fill needs a filled primitive, an element type other than None and a non-zero
				// alpha in the fill colour. The alpha written, though, is FillOpacity.
				bool fill = primitive.Filled && pe.ElementType != PaintElementType.None && pe.Fill.A > 0;
				bool line = pe.StrokeWidth > 0;
				if (!fill && !line)
					return;

				// Flattening turns curves into line segments, since ShapeRecords writes only
				// straight edges.
				path.Flatten();
				int id = ++this.shapeCount;
				List<byte> shape = new List<byte>(BitConverter.GetBytes((ushort)id));
				RectangleF b = path.GetBounds();
				// The bounds grow by the stroke width on each side so the stroke lies inside them;
				// a width of 2 adds 40 twips.
				int pad = pe.StrokeWidth * Twips;
				List<bool> bits = new List<bool>();
				WriteRect(bits, (int)(b.Left * Twips) - pad, (int)(b.Right * Twips) + pad, (int)(b.Top * Twips) - pad, (int)(b.Bottom * Twips) + pad);
				shape.AddRange(Pack(bits));
				// The fill style array is a count of 0 or 1, then style type 0 (solid) with red,
				// green, blue and alpha.
				shape.Add((byte)(fill ? 1 : 0));
				if (fill)
					shape.AddRange(new byte[] { 0, pe.Fill.R, pe.Fill.G, pe.Fill.B, pe.FillOpacity });
				// The line style array is a count, then the width in twips and the RGBA colour.
				shape.Add((byte)(line ? 1 : 0));
				if (line)
				{
					shape.AddRange(BitConverter.GetBytes((ushort)(pe.StrokeWidth * Twips)));
					shape.AddRange(new byte[] { pe.Stroke.R, pe.Stroke.G, pe.Stroke.B, pe.StrokeOpacity });
				}
				shape.AddRange(Pack(this.ShapeRecords(path, fill, line)));
				AddTag(this.tags, 32, shape.ToArray());

				// Flag 0x02 marks that a character id follows. The depth and the id are both the
				// shape id.
				List<byte> place = new List<byte> { 0x02 };
				place.AddRange(BitConverter.GetBytes((ushort)id));
				place.AddRange(BitConverter.GetBytes((ushort)id));
				AddTag(this.tags, 26, place.ToArray());
			}
		}

		/// <summary>
		/// The style bits, one move and straight edges per figure, then the end record.
		/// </summary>
		private List<bool> ShapeRecords(GraphicsPath path, bool fill, bool line)
		{
			List<bool> bits = new List<bool>();
			// One bit is enough for style indexes 0 and 1; each bit count is stored in 4 bits.
			WriteBits(bits, fill ? 1 : 0, 4);
			WriteBits(bits, line ? 1 : 0, 4);
			PointF[] points = path.PathPoints;
			byte[] types = path.PathTypes;
			for (int start = 0; start < points.Length; )
			{
				int end = start + 1;
				// A figure runs until the next point whose type bits under mask 0x07 are 0, which
				// starts a new figure in GDI+.
				while (end < points.Length && (types[end] & 0x07) != 0)
					end++;

				List<Point> figure = new List<Point>();
				for (int i = start; i < end; i++)
					figure.Add(new Point((int)Math.Round(points[i].X * Twips), (int)Math.Round(points[i].Y * Twips)));
				// A filled figure, or one closed by flag 0x80 on its last point, repeats its first
				// point so the outline returns to the start.
				if (fill || (types[end - 1] & 0x80) != 0)
					figure.Add(figure[0]);

				// This is twice the signed area by the shoelace sum, kept in a long so twip
				// products do not overflow. Only its sign is used.
				long area = 0;
				for (int i = 0; i + 1 < figure.Count; i++)
					area += (long)figure[i].X * figure[i + 1].Y - (long)figure[i + 1].X * figure[i].Y;

				// A style-change record: not an edge, no new styles, then which of line style,
				// fill style 1 and fill style 0 change, and a move-to.
				WriteBits(bits, 0, 1);
				WriteBits(bits, 0, 1);
				WriteBits(bits, line ? 1 : 0, 1);
				WriteBits(bits, fill ? 1 : 0, 1);
				WriteBits(bits, fill ? 1 : 0, 1);
				WriteBits(bits, 1, 1);
				// The move is absolute. It uses the fewest bits that hold both coordinates, with
				// that count stored in 5 bits.
				int moveBits = Math.Max(SignedBits(figure[0].X), SignedBits(figure[0].Y));
				WriteBits(bits, moveBits, 5);
				WriteBits(bits, figure[0].X, moveBits);
				WriteBits(bits, figure[0].Y, moveBits);
				if (fill)
				{
					// The sign of the area picks whether the fill goes in fill style 0 or 1, so
					// the interior is filled whichever way the figure winds.
					WriteBits(bits, area < 0 ? 1 : 0, 1);
					WriteBits(bits, area < 0 ? 0 : 1, 1);
				}
				if (line)
					WriteBits(bits, 1, 1);

				for (int i = 1; i < figure.Count; i++)
				{
					int dx = figure[i].X - figure[i - 1].X;
					int dy = figure[i].Y - figure[i - 1].Y;
					// Integer division makes the pieces sum exactly to the delta: dx of 100000
					// gives 2 pieces of 50000. A zero-length edge gives 0 pieces and writes
					// nothing.
					int pieces = (Math.Max(Math.Abs(dx), Math.Abs(dy)) + 65534) / 65535;
					for (int piece = 0; piece < pieces; piece++)
					{
						// An edge takes at most 17 bits a delta, so a longer one goes in pieces.
						int px = dx * (piece + 1) / pieces - dx * piece / pieces;
						int py = dy * (piece + 1) / pieces - dy * piece / pieces;
						int n = Math.Max(2, Math.Max(SignedBits(px), SignedBits(py)));
						// A straight-edge record holds the edge and straight flags, the bit count
						// less 2, the general-line flag, then both deltas. Because the count is
						// stored less 2, n is at least 2.
						WriteBits(bits, 3, 2);
						WriteBits(bits, n - 2, 4);
						WriteBits(bits, 1, 1);
						WriteBits(bits, px, n);
						WriteBits(bits, py, n);
					}
				}
				start = end;
			}
			// Six zero bits form the end-of-shape record.
			WriteBits(bits, 0, 6);
			return bits;
		}

		/// <summary>Appends a tag: code and length header, then the body.</summary>
		private static void AddTag(List<byte> output, int code, byte[] body)
		{
			// A body under 63 bytes fits its length in the low 6 bits. A longer one puts 0x3f
			// there and a 32-bit length after, so a 100-byte DefineShape3 body gets 0x083F, then
			// 100.
			if (body.Length < 0x3f)
				output.AddRange(BitConverter.GetBytes((ushort)((code << 6) | body.Length)));
			else
			{
				output.AddRange(BitConverter.GetBytes((ushort)((code << 6) | 0x3f)));
				output.AddRange(BitConverter.GetBytes(body.Length));
			}
			output.AddRange(body);
		}

		private static void WriteRect(List<bool> bits, int xMin, int xMax, int yMin, int yMax)
		{
			// One bit count, stored in 5 bits, serves all four values.
			int n = Math.Max(Math.Max(SignedBits(xMin), SignedBits(xMax)), Math.Max(SignedBits(yMin), SignedBits(yMax)));
			WriteBits(bits, n, 5);
			WriteBits(bits, xMin, n);
			WriteBits(bits, xMax, n);
			WriteBits(bits, yMin, n);
			WriteBits(bits, yMax, n);
		}

		/// <summary>The bits a signed value takes in two's complement.</summary>
		private static int SignedBits(int value)
		{
			int n = 1;
			// Grows n until the value fits in [-2^(n-1), 2^(n-1)). So 5 needs 4 bits, while -1 and
			// 0 need 1.
			while (value < -(1L << (n - 1)) || value >= (1L << (n - 1)))
				n++;
			return n;
		}

		private static void WriteBits(List<bool> bits, long value, int count)
		{
			// Writes the low count bits, most significant first. A negative value gives its two's
			// complement, so -3 in 3 bits is 101.
			for (int i = count - 1; i >= 0; i--)
				bits.Add(((value >> i) & 1) != 0);
		}

		/// <summary>The bits as bytes, the last one padded with zeros.</summary>
		private static byte[] Pack(List<bool> bits)
		{
			// Bits fill each byte from the top bit down, so 10 bits make 2 bytes.
			byte[] bytes = new byte[(bits.Count + 7) / 8];
			for (int i = 0; i < bits.Count; i++)
			{
				if (bits[i])
					bytes[i / 8] |= (byte)(0x80 >> (i % 8));
			}
			return bytes;
		}
	}
}
