/*
 * Checks the chart appearance classes in two ways. Paint elements are turned into GDI+ brushes and
 * pens, painted onto small bitmaps and then sampled pixel by pixel. A stub component also counts
 * how often appearances ask it to redraw. Paint fills a whole bitmap with a brush, and Near
 * compares colours channel by channel within a tolerance, since gradient and stretched edges never
 * land on exact colours.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Textures;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Tests
{
	public class ChartAppearanceTests
	{
		/// <summary>A chart component that counts the redraws it is asked for.</summary>
		private class RecordingComponent : IChartComponent
		{
			/// <summary>
			/// Grows by one on each Invalidate call whatever the cache level, so the tests can
			/// assert exact running totals.
			/// </summary>
			public int Invalidations;
			public void Invalidate(CacheLevel level) { this.Invalidations++; }
			public ChartAppearance GetChartAppearance(ChartAppearanceTypes type) { return null; }
			public RenderingType RenderingType { get { return RenderingType.Image; } }
		}

		/// <summary>
		/// The Graphics is disposed before the bitmap is returned, so the fill is finished when the
		/// caller reads pixels.
		/// </summary>
		private static Bitmap Paint(Brush brush, int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.FillRectangle(brush, 0, 0, width, height);
			return bitmap;
		}

		/// <summary>
		/// Each of A, R, G and B must be within tolerance of the expected colour. The default of 40
		/// absorbs blending at gradient and stretch edges, and the failure message shows both
		/// colours.
		/// </summary>
		private static void Near(Color expected, Color actual, int tolerance = 40)
		{
			Assert.True(Math.Abs(expected.A - actual.A) <= tolerance && Math.Abs(expected.R - actual.R) <= tolerance
				&& Math.Abs(expected.G - actual.G) <= tolerance && Math.Abs(expected.B - actual.B) <= tolerance, expected + " " + actual);
		}

		[Fact]
		public void BrushesFollowTheElementTypeWithTheElementsColoursAndOpacity()
		{
			Rectangle rect = new Rectangle(0, 0, 40, 20);
			PaintElement solid = new PaintElement(Color.Red);
			solid.FillOpacity = 128;
			// FillOpacity becomes the brush's alpha, so 128 with red gives ARGB (128, 255, 0, 0).
			Assert.Equal(Color.FromArgb(128, Color.Red), ((SolidBrush)PaintElement.GetBrush(solid, rect)).Color);

			PaintElement linear = new PaintElement(Color.Red, Color.Blue, GradientStyle.Horizontal);
			Bitmap painted = Paint(PaintElement.GetBrush(linear, rect), 40, 20);
			// A horizontal gradient runs from Fill at the left edge to FillStopColor at the right;
			// sampling one pixel in from each side stays within tolerance.
			Near(Color.Red, painted.GetPixel(1, 10));
			Near(Color.Blue, painted.GetPixel(38, 10));
			linear.FillGradientStyle = GradientStyle.Vertical;
			painted = Paint(PaintElement.GetBrush(linear, rect), 40, 20);
			Near(Color.Red, painted.GetPixel(20, 0));
			Near(Color.Blue, painted.GetPixel(20, 19));

			PaintElement circular = new PaintElement(Color.Red, Color.Blue, GradientStyle.Circular);
			circular.FillStopOpacity = 100;
			PathGradientBrush path = (PathGradientBrush)PaintElement.GetBrush(circular, rect);
			// The centre keeps full alpha, while FillStopOpacity 100 applies only to the single
			// surround colour.
			Assert.Equal(Color.FromArgb(255, Color.Red), path.CenterColor);
			Assert.Equal(new[] { Color.FromArgb(100, Color.Blue) }, path.SurroundColors);

			PaintElement hatch = new PaintElement(Color.Black, Color.White);
			hatch.ElementType = PaintElementType.Hatch;
			hatch.Hatch = FillHatchStyle.Cross;
			HatchBrush hatchBrush = (HatchBrush)PaintElement.GetBrush(hatch, rect);
			Assert.Equal(HatchStyle.Cross, hatchBrush.HatchStyle);
			Assert.Equal(Color.FromArgb(255, Color.Black), hatchBrush.ForegroundColor);
			Assert.Equal(Color.FromArgb(255, Color.White), hatchBrush.BackgroundColor);

			// The texture tile is the whole pattern, its last row and column included, over the darkened fill.
			PaintElement texture = new PaintElement(Color.FromArgb(40, 60, 200));
			texture.ElementType = PaintElementType.Texture;
			texture.FillOpacity = 200;
			byte[,] pattern = TextureValues.FromPreset(TexturePresets.LightGrain);
			Bitmap tile = (Bitmap)((TextureBrush)PaintElement.GetBrush(texture, rect)).Image;
			Assert.Equal(new Size(pattern.GetLength(1), pattern.GetLength(0)), tile.Size);
			int last = pattern[pattern.GetLength(0) - 1, pattern.GetLength(1) - 1];
			// With a fill of (40, 60, 200), each expected channel is lowered by 40 and raised by
			// the pattern value. So red becomes last, green 20 + last and blue 160 + last.
			// FillOpacity 200 gives the alpha, and a tolerance of 1 allows only rounding.
			Near(Color.FromArgb(200, last, 20 + last, 160 + last), tile.GetPixel(tile.Width - 1, tile.Height - 1), 1);

			Bitmap image = new Bitmap(10, 2);
			for (int x = 0; x < 10; x++)
				for (int y = 0; y < 2; y++)
					image.SetPixel(x, y, x < 5 ? Color.Red : Color.Blue);
			// A 10 x 2 image, red in columns 0 to 4 and blue in 5 to 9, is stretched over 40 x 20.
			// Screen x = 3 maps to image column 0 and x = 36 to column 9.
			PaintElement stretched = new PaintElement(image);
			painted = Paint(PaintElement.GetBrush(stretched, rect), 40, 20);
			Near(Color.Red, painted.GetPixel(3, 10));
			Near(Color.Blue, painted.GetPixel(36, 10));
		}

		[Fact]
		public void PensCarryStrokeOpacityAndTheSixArgumentElementHasItsDefaults()
		{
			PaintElement pe = new PaintElement(Color.Red);
			pe.Stroke = Color.Green;
			pe.StrokeOpacity = 100;
			pe.StrokeWidth = 3;
			Pen pen = PaintElement.GetPen(pe);
			// StrokeOpacity sets the pen's alpha and StrokeWidth sets its width.
			Assert.Equal(Color.FromArgb(100, Color.Green), pen.Color);
			Assert.Equal(3f, pen.Width);

			PaintElement gradient = new PaintElement(Color.Red, Color.Blue, 255, 255, GradientStyle.Vertical, PaintElementType.Gradient);
			pen = PaintElement.GetPen(gradient);
			// The six-argument constructor leaves the stroke opaque black and one unit wide.
			Assert.Equal(Color.FromArgb(255, Color.Black), pen.Color);
			Assert.Equal(1f, pen.Width);
			// The gradient type and colours differ from the defaults, so there is something to
			// serialize until ResetAll restores a plain solid fill.
			Assert.True(gradient.ShouldSerialize());
			gradient.ResetAll();
			Assert.Equal(PaintElementType.SolidFill, gradient.ElementType);
			Assert.False(gradient.ShouldSerialize());
		}

		[Fact]
		public void APaintElementWithoutAnImageWritesItsPropertiesToXml()
		{
			System.Xml.XmlElement xml = new PaintElement(Color.Red).ToXml(new System.Xml.XmlDocument());
			Assert.Equal(Color.Red.ToString(), xml.GetAttribute("Fill"));
			// GetAttribute returns an empty string for a missing attribute as well as an empty
			// one, so either form passes for an element without an image.
			Assert.Equal("", xml.GetAttribute("FillImage"));
		}

		[Fact]
		public void ChangingAnAppearanceRedrawsTheComponentItBelongsTo()
		{
			RecordingComponent chart = new RecordingComponent();
			HistogramLineAppearance line = new HistogramLineAppearance(chart);
			line.Visible = false;
			// Counts are running totals: Visible = false gives 1 and the Fill change gives 2.
			// Under SetNoUpdate(true), the next Fill change adds nothing.
			Assert.Equal(1, chart.Invalidations);
			line.PE.Fill = Color.Blue;
			Assert.Equal(2, chart.Invalidations);
			line.PE.SetNoUpdate(true);
			line.PE.Fill = Color.Green;
			Assert.Equal(2, chart.Invalidations);

			RecordingComponent other = new RecordingComponent();
			// After SetComponent, only the new component hears changes: StrokeWidth counts 1 on
			// other and leaves chart at 2.
			line.SetComponent(other);
			line.PE.SetNoUpdate(false);
			line.PE.StrokeWidth = 2;
			Assert.Equal(2, chart.Invalidations);
			Assert.Equal(1, other.Invalidations);

			// An element held by a parent appearance reaches the component through it.
			GanttChartAppearance gantt = new GanttChartAppearance(chart);
			gantt.EmptyPercentagesPE.Fill = Color.Red;
			Assert.Equal(3, chart.Invalidations);

			LineChartAppearance lineChart = new LineChartAppearance(chart);
			LineAppearance row = new LineAppearance();
			((IList)lineChart.LineAppearances).Add(row);
			// Creating the appearance adds nothing, but adding the row redraws (4). A change deep
			// in the row's icon element also reaches the chart (5).
			Assert.Equal(4, chart.Invalidations);
			row.IconAppearance.PE.Fill = Color.Red;
			Assert.Equal(5, chart.Invalidations);

			SkinAppearance skin = new SkinAppearance(chart);
			PaintElement added = new PaintElement(Color.Red);
			skin.PEs.Add(added);
			// Adding to PEs counts once (6), and a later change to the added element counts again
			// (7).
			Assert.Equal(6, chart.Invalidations);
			added.Fill = Color.Blue;
			Assert.Equal(7, chart.Invalidations);
		}

		[Fact]
		public void TreeMapMarginDefaultsResetsAndRejectsOutOfRangeValuesAlike()
		{
			TreeMapChartAppearance treeMap = new TreeMapChartAppearance(new RecordingComponent());
			// The default margin of 6 leaves nothing to serialize. A margin of 3 does, and Reset
			// restores 6.
			Assert.False(treeMap.ShouldSerialize());
			treeMap.Margin = 3;
			Assert.True(treeMap.ShouldSerialize());
			treeMap.Reset();
			Assert.Equal(6, treeMap.Margin);
			// 101 is rejected, and the margin stays at the 6 that Reset left.
			Assert.Throws<ArgumentOutOfRangeException>(() => treeMap.Margin = 101);
			Assert.Equal(6, treeMap.Margin);
		}
	}
}
