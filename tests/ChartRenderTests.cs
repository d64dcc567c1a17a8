/*
 * Renders hand-built scene graphs through the GDI renderer into bitmaps, through its SVG and Flash
 * containers into documents, and through the PDF renderer onto a Graphics, then checks pixels, XML
 * attributes or SWF bytes. Scene builds the shared input used by three tests, so their expected
 * colours and coordinates all trace back to it. Colour checks go through Near because blending and
 * anti-aliasing shift channels slightly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Render;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Tests
{
	public class ChartRenderTests
	{
		private static bool Near(Color actual, Color expected)
		{
			// Each channel must be within 7 of the expected value.
			return Math.Abs(actual.R - expected.R) < 8 && Math.Abs(actual.G - expected.G) < 8 && Math.Abs(actual.B - expected.B) < 8;
		}

		private static PaintElement Element(Color fill, byte fillOpacity, Color stroke, int strokeWidth)
		{
			// SolidFill makes the fill colour paint as a flat fill; fill opacity is a byte, so 128
			// is about half.
			PaintElement pe = new PaintElement(fill);
			pe.ElementType = PaintElementType.SolidFill;
			pe.FillOpacity = fillOpacity;
			pe.Stroke = stroke;
			pe.StrokeWidth = strokeWidth;
			return pe;
		}

		/// <summary>A half-transparent red box, a blue polyline, a green text, then a clip that cuts a magenta box.</summary>
		private static SceneGraph Scene()
		{
			SceneGraph scene = new SceneGraph();
			Box box = new Box(new Rectangle(10, 10, 40, 30));
			box.PE = Element(Color.Red, 128, Color.Black, 0);
			scene.Add(box);
			Polyline line = new Polyline(new[] { new DataPoint(60, 10), new DataPoint(90, 50), new DataPoint(120, 10) });
			line.PE = Element(Color.Empty, 255, Color.Blue, 3);
			scene.Add(line);
			LabelStyle style = new LabelStyle();
			style.Font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold, GraphicsUnit.Pixel);
			style.FontColor = Color.Green;
			Text text = new Text(new Rectangle(10, 60, 120, 35), "Chart", style);
			text.FitsInBox = false;
			scene.Add(text);
			// The clip is a primitive in sequence and affects only what follows it: the magenta
			// box spans x 140 to 190 but is cut at x 150.
			GraphicsContext clip = new GraphicsContext();
			clip.SetClipBounds(new Rectangle(0, 0, 150, 100));
			scene.Add(clip);
			Box cut = new Box(new Rectangle(140, 10, 50, 50));
			cut.PE = Element(Color.Magenta, 255, Color.Black, 0);
			scene.Add(cut);
			return scene;
		}

		[Fact]
		public void BoxAndCalloutAnnotationsRenderTheirShapeAndTextIntoTheScene()
		{
			SceneGraph scene = new SceneGraph();
			BoxAnnotation note = new BoxAnnotation();
			note.Text = "Hi";
			note.Width = 80;
			note.Height = 30;
			note.FillColor = Color.Gold;
			note.PE.ElementType = PaintElementType.SolidFill;
			note.Border.Color = Color.Navy;
			note.Border.Thickness = 2;
			note.RenderAnnotation(scene, new Box(new Rectangle(60, 30, 80, 40)));

			Box box = Assert.IsType<Box>(scene[0]);
			// The 80x30 annotation is centred vertically in the 40-high target: 30 + (40 - 30) / 2
			// = 35.
			Assert.Equal(new Rectangle(60, 35, 80, 30), box.rect);
			Assert.Equal(Color.Navy, box.PE.Stroke);
			Text label = Assert.IsType<Text>(scene[1]);
			Assert.Equal("Hi", label.text);
			Assert.False(label.FitsInBox);
			// The label gets its own style object rather than sharing the annotation's TextStyle
			// instance.
			Assert.NotSame(note.TextStyle, label.labelStyle);

			CalloutAnnotation callout = new CalloutAnnotation();
			callout.Text = "Look";
			callout.Width = 60;
			callout.Height = 20;
			callout.PE.Fill = Color.LightGreen;
			callout.PE.ElementType = PaintElementType.SolidFill;
			callout.RenderAnnotation(scene, new Point(100, 120));
			Callout bubble = Assert.IsType<Callout>(scene[2]);
			Assert.Equal(new Point(100, 120), bubble.Origin);
			// The 60x20 bubble is centred horizontally on the origin (100 - 30 = 70) and its
			// bottom edge ends at 110, 10 pixels above the origin.
			Assert.Equal(new Rectangle(70, 90, 60, 20), bubble.BubbleRectangle);
			Assert.Equal("Look", Assert.IsType<Text>(scene[3]).text);

			GdiRenderer renderer = new GdiRenderer();
			renderer.RenderChart(scene, 200, 130);
			Bitmap image = renderer.GetImage();
			Assert.True(Near(image.GetPixel(65, 40), Color.Gold));
			// (60,50) lies on the box's left edge, so it shows the navy border.
			Assert.True(Near(image.GetPixel(60, 50), Color.Navy));
			Assert.True(Near(image.GetPixel(73, 93), Color.LightGreen));
			// (100,114) sits in the gap between the bubble and the origin, reached only by the
			// tail, while (120,116) beside it stays background.
			Assert.True(Near(image.GetPixel(100, 114), Color.LightGreen), "the tail reaches toward the origin");
			Assert.True(Near(image.GetPixel(120, 116), Color.White));

			note.PE = null;
			note.TextStyle = null;
			// Each render appends a shape then its text, so after the four earlier primitives the
			// text lands at index 5; a null PE and TextStyle still produce the text.
			note.RenderAnnotation(scene, new Point(50, 50));
			Assert.Equal("Hi", Assert.IsType<Text>(scene[5]).text);
			callout.TextStyle = null;
			callout.RenderAnnotation(scene, new Point(100, 120));
			Assert.Equal("Look", Assert.IsType<Text>(scene[7]).text);
		}

		[Fact]
		public void GdiRendererDrawsEachPrimitiveInItsColoursAndClips()
		{
			SceneGraph scene = Scene();
			GdiRenderer renderer = new GdiRenderer();
			renderer.BackColor = Color.Ivory;
			List<Primitive> drawn = new List<Primitive>();
			// Fires once per primitive in scene order, including the GraphicsContext.
			renderer.ChartDrawItem += (s, e) => drawn.Add(e.Primitive);
			renderer.RenderChart(scene, 200, 100);
			Bitmap image = renderer.chartImage;

			Assert.Equal(scene.Cast<Primitive>(), drawn);
			// 128/255 red over ivory (255,255,240) blends to about G 255 x 0.5 = 127 and B 240 x
			// 0.5 = 120.
			Assert.True(Near(image.GetPixel(30, 25), Color.FromArgb(255, 127, 120)), "red at half opacity over ivory");
			// (90,49) is on the 3-pixel stroke at the polyline's vertex (90,50), while (90,30)
			// lies inside the V but off the stroke.
			Assert.True(Near(image.GetPixel(90, 49), Color.Blue));
			Assert.True(Near(image.GetPixel(90, 30), Color.Ivory));
			Assert.True(Near(image.GetPixel(145, 20), Color.Magenta));
			Assert.True(Near(image.GetPixel(170, 20), Color.Ivory), "clipped away");
			// Exact glyph pixels depend on font rendering, so any clearly green-dominant pixel in
			// the text box counts.
			bool green = false;
			for (int x = 10; x < 130; x++)
			{
				for (int y = 60; y < 95; y++)
				{
					Color c = image.GetPixel(x, y);
					green |= c.G > c.R + 60 && c.G > c.B + 60;
				}
			}
			Assert.True(green, "the text is drawn in its colour");

			using (Bitmap page = new Bitmap(200, 100))
			using (Graphics g = Graphics.FromImage(page))
			{
				// The PDF renderer draws onto the supplied Graphics.
				new PdfRenderer().RenderChart(scene, 200, 100, g);
				Assert.True(Near(page.GetPixel(30, 25), Color.Red), "PDF fills are opaque");
			}
		}

		[Fact]
		public void SvgContainerWritesTheShapesAndTextAsAnSvgDocument()
		{
			MemoryStream stream = new MemoryStream();
			GdiRenderer renderer = new GdiRenderer();
			renderer.SvgContainer = new SvgContainer();
			// Opened on the stream before rendering and closed afterwards, so the stream holds a
			// complete document that parses as XML.
			renderer.SvgContainer.CreateFile(stream, null, null, 200, 100, null);
			renderer.RenderChart(Scene(), 200, 100);
			renderer.SvgContainer.CloseFile(false);

			XNamespace svg = "http://www.w3.org/2000/svg";
			XElement root = XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray())).Root;
			Assert.Equal(svg + "svg", root.Name);
			Assert.Equal("200", (string)root.Attribute("width"));
			XElement[] paths = root.Descendants(svg + "path").ToArray();
			// The red box, the polyline and the clipped magenta box become paths; the text is a
			// separate text element.
			Assert.Equal(3, paths.Length);
			Assert.Equal("#ff0000", (string)paths[0].Attribute("fill"));
			// The box outline starts at its top-left corner (10,10).
			Assert.StartsWith("M10,10", (string)paths[0].Attribute("d"));
			Assert.Equal("none", (string)paths[1].Attribute("fill"));
			Assert.Equal("#0000ff", (string)paths[1].Attribute("stroke"));
			Assert.Equal("3", (string)paths[1].Attribute("stroke-width"));
			Assert.Equal("M60,10 L90,50 L120,10", (string)paths[1].Attribute("d"));
			XElement text = root.Descendants(svg + "text").Single();
			Assert.Equal("Chart", text.Value);
			Assert.Equal("#008000", (string)text.Attribute("fill"));
			// The clipped box is wrapped in a group whose clip-path refers to a clip definition.
			XElement group = paths[2].Parent;
			Assert.Equal(svg + "g", group.Name);
			Assert.Contains("url(#", (string)group.Attribute("clip-path"));
		}

		[Fact]
		public void FlashContainerWritesAValidSwfWithOneShapePerFilledOrStrokedPrimitive()
		{
			GdiRenderer renderer = new GdiRenderer();
			renderer.FlashContainer = new FlashContainer();
			renderer.FlashContainer.CreateFile(null, null, 200, 100, null);
			renderer.RenderChart(Scene(), 200, 100);
			MemoryStream stream = new MemoryStream();
			renderer.FlashContainer.CloseFile(stream, null);
			byte[] swf = stream.ToArray();

			// SWF header: FWS is the uncompressed signature, and the 32-bit little-endian value at
			// offset 4 is the whole file length.
			Assert.Equal("FWS", Encoding.ASCII.GetString(swf, 0, 3));
			Assert.Equal(swf.Length, BitConverter.ToInt32(swf, 4));
			// The frame RECT starts at byte 8: its first 5 bits give the width N of each of its
			// four fields Xmin, Xmax, Ymin, Ymax.
			int rectBits = 5 + 4 * (swf[8] >> 3);
			// Xmax is the second field, starting at bit 64 + 5 + N; sizes are in twips, 20 per
			// pixel, so 200 pixels is 4000.
			Assert.Equal(200 * 20, ReadBits(swf, 8 * 8 + 5 + (swf[8] >> 3), swf[8] >> 3));
			List<KeyValuePair<int, byte[]>> tags = new List<KeyValuePair<int, byte[]>>();
			// The first tag follows the RECT rounded up to whole bytes plus 4 bytes of frame rate
			// and frame count.
			for (int pos = 8 + (rectBits + 7) / 8 + 4; pos < swf.Length; )
			{
				// The 16-bit tag header holds the tag code in its upper 10 bits and the length in
				// its lower 6; 0x3f means a 32-bit length follows.
				int header = BitConverter.ToUInt16(swf, pos);
				int length = header & 0x3f;
				pos += 2;
				if (length == 0x3f)
				{
					length = BitConverter.ToInt32(swf, pos);
					pos += 4;
				}
				tags.Add(new KeyValuePair<int, byte[]>(header >> 6, swf.Skip(pos).Take(length).ToArray()));
				pos += length;
			}
			// DefineShape3 (32) and PlaceObject2 (26) pairs for the box, the polyline and the
			// magenta box, then ShowFrame (1) and End (0); the text adds no shape.
			Assert.Equal(new[] { 32, 26, 32, 26, 32, 26, 1, 0 }, tags.Select(t => t.Key));
			byte[] box = tags[0].Value;
			// A DefineShape3 body starts with a 2-byte character id and the bounds RECT; here one
			// solid fill of RGBA 255, 0, 0, 128 follows, then zero line styles.
			int fillStyles = 2 + (5 + 4 * (box[2] >> 3) + 7) / 8;
			Assert.Equal(new byte[] { 1, 0, 255, 0, 0, 128, 0 }, box.Skip(fillStyles).Take(7));
			byte[] line = tags[2].Value;
			int lineStyles = 2 + (5 + 4 * (line[2] >> 3) + 7) / 8;
			// No fill styles, then one line style: width 60 twips (3 pixels x 20) as a
			// little-endian 16-bit value and RGBA 0, 0, 255, 255.
			Assert.Equal(new byte[] { 0, 1, 60, 0, 0, 0, 255, 255 }, line.Skip(lineStyles).Take(8));
		}

		[Fact]
		public void LabelFormatsTakeTheEnvironmentsValuesInTheirOwnFormats()
		{
			Hashtable environment = new Hashtable { { "DATA_VALUE", 1234.56 }, { "ITEM_LABEL", "Q1" }, { "DATA_ROW", 2 } };
			// DATA_VALUE in format 0 rounds 1234.56 to 1235, and a keyword absent from the
			// environment, SERIES_LABEL, stays as literal text.
			Assert.Equal("Q1: 1235 (row 2) <SERIES_LABEL>", LabelFormatter.replaceKeywords(environment, "<ITEM_LABEL>: <DATA_VALUE:0> (row <DATA_ROW>) <SERIES_LABEL>"));
		}

		/// <summary>
		/// Reads count bits starting at an absolute bit offset, most significant bit of each byte
		/// first, as SWF packs its bit fields.
		/// </summary>
		private static int ReadBits(byte[] bytes, int bit, int count)
		{
			int value = 0;
			for (int i = bit; i < bit + count; i++)
				value = (value << 1) | ((bytes[i / 8] >> (7 - i % 8)) & 1);
			return value;
		}
	}
}
