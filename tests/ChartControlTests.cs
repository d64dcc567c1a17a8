/*
 * Tests the UltraChart control end to end: binding data, building its scene graph of primitives,
 * painting, mouse and data events, axis scrolling and scaling, printing, and saving as an image,
 * SVG, Flash or a preset. Most tests use OnForm to put a line chart of two rows of monthly sales
 * on a shown form and paint it with Paint. They then look in ChartCore.SceneGraph for polylines,
 * boxes and text, or count pixels close to a colour. MouseChart sends mouse events straight to the
 * protected handlers. After a change, ChartCore.Dirty shows that the change marked the chart to be
 * drawn again before the next Paint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Render;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;
using Xunit;

namespace Tests
{
	public class ChartControlTests
	{
		/// <summary>A chart whose mouse can be moved and clicked, as the window system does.</summary>
		internal class MouseChart : UltraChart
		{
			/// <summary>
			/// Calls the protected handler directly, as a move with no button held.
			/// </summary>
			public void MoveMouse(Point p)
			{
				this.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
			}

			public void ClickMouse(Point p)
			{
				this.OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			}

			/// <summary>
			/// Sends a left-button press at from, then a move to to with the button still held; no
			/// release follows, and the scroll-bar test drags this way.
			/// </summary>
			public void DragMouse(Point from, Point to)
			{
				this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
				this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
			}
		}

		/// <summary>
		/// Two rows, North and South, each with four monthly values; Region is the only text
		/// column, and the tests find one line of four points for each row.
		/// </summary>
		private static DataTable Sales()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Region", typeof(string));
			foreach (string month in new[] { "Jan", "Feb", "Mar", "Apr" })
				table.Columns.Add(month, typeof(double));
			table.Rows.Add("North", 10, 30, 20, 40);
			table.Rows.Add("South", 25, 5, 35, 15);
			return table;
		}

		/// <summary>A line chart of the sales on a shown form.</summary>
		private static T OnForm<T>(out Form form) where T : UltraChart, new()
		{
			// The form is 20 pixels larger each way than the chart's 400×300 bounds; the caller
			// must dispose the form, and that also disposes the chart on it.
			form = new Form { ClientSize = new Size(420, 320) };
			T chart = new T { Bounds = new Rectangle(0, 0, 400, 300), ChartType = ChartType.LineChart };
			form.Controls.Add(chart);
			chart.DataSource = Sales();
			chart.DataBind();
			// Showing the form creates the window handles before any painting.
			form.Show();
			return chart;
		}

		private static Bitmap Paint(UltraChart chart)
		{
			// Draws the chart into a bitmap of its own size through DrawToBitmap.
			Bitmap bitmap = new Bitmap(chart.Width, chart.Height);
			chart.DrawToBitmap(bitmap, new Rectangle(0, 0, chart.Width, chart.Height));
			return bitmap;
		}

		private static int CountColor(Bitmap bitmap, Color color)
		{
			int count = 0;
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
				{
					Color c = bitmap.GetPixel(x, y);
					// Counts pixels whose red, green and blue each differ from the target by less
					// than 8, so near shades count too.
					if (Math.Abs(c.R - color.R) < 8 && Math.Abs(c.G - color.G) < 8 && Math.Abs(c.B - color.B) < 8)
						count++;
				}
			return count;
		}

		/// <summary>
		/// Returns false at once for a size difference or for the first pixel that differs exactly.
		/// </summary>
		private static bool SamePixels(Bitmap a, Bitmap b)
		{
			if (a.Size != b.Size)
				return false;
			for (int x = 0; x < a.Width; x++)
				for (int y = 0; y < a.Height; y++)
					if (a.GetPixel(x, y) != b.GetPixel(x, y))
						return false;
			return true;
		}

		private static Color LineColor(UltraChart chart, int row)
		{
			// The stroke colour of the first polyline drawn for the given data row; First throws
			// when no polyline has that row.
			return chart.ChartCore.SceneGraph.OfType<Polyline>().First(p => p.Row == row).PE.Stroke;
		}

		[Fact]
		public void ChartPaintsTheLinesOfItsDataSourceAndRepaintsOnChanges()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				Bitmap lines = Paint(chart);
				// Two data rows give two polylines, and the first row's colour must cover more
				// than 100 pixels.
				Assert.Equal(2, chart.ChartCore.SceneGraph.OfType<Polyline>().Count());
				Assert.True(CountColor(lines, LineColor(chart, 0)) > 100);

				// Setting the title marks the chart dirty; the repainted bitmap then differs, and
				// the scene graph gains the title text.
				chart.TitleTop.Text = "Sales";
				Assert.True(chart.ChartCore.Dirty);
				Assert.False(SamePixels(lines, Paint(chart)));
				Assert.Contains(chart.ChartCore.SceneGraph.OfType<Text>(), t => t.text == "Sales");

				// A third row in a fresh copy of the data, bound again, gives a third polyline.
				DataTable more = Sales();
				more.Rows.Add("East", 5, 5, 5, 5);
				chart.DataSource = more;
				chart.DataBind();
				Paint(chart);
				Assert.Equal(3, chart.ChartCore.SceneGraph.OfType<Polyline>().Count());

				// Nine scores in one numeric column, drawn as a histogram, give boxes that belong
				// to a layer and carry a value.
				DataTable scores = new DataTable();
				scores.Columns.Add("Score", typeof(double));
				foreach (double score in new double[] { 52, 61, 64, 68, 70, 75, 75, 81, 93 })
					scores.Rows.Add(score);
				chart.DataSource = scores;
				chart.DataBind();
				chart.ChartType = ChartType.HistogramChart;
				Paint(chart);
				Assert.NotEmpty(chart.ChartCore.SceneGraph.OfType<Box>().Where(b => b.Layer != null && b.Value != null));

				chart.ChartType = ChartType.LineChart;
				// Clone copies the table's columns without its rows, so the chart has no data and
				// draws the text SR_1014 instead.
				chart.DataSource = Sales().Clone();
				chart.DataBind();
				Paint(chart);
				Assert.Contains(chart.ChartCore.SceneGraph.OfType<Text>(), t => t.text == "SR_1014");
			}
		}

		/// <summary>
		/// Finds an axis by its name, such as "X" or "Y", in the grid of the chart layer.
		/// </summary>
		private static Axis Axis(UltraChart chart, string name)
		{
			return (Axis)chart.ChartCore.GetChartLayer().Grid[name];
		}

		[Fact]
		public void HistogramDrawsTheColumnOfEachBinInsideThePlot()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				chart.ChartType = ChartType.HistogramChart;
				chart.DataSource = new double[] { 52, 61, 75, 75, 93 };
				chart.DataBind();
				Paint(chart);
				// Only boxes of the histogram layer are columns. For the sorted values 52, 61, 75,
				// 75 and 93, the counts 1, 1, 2 and 1 put the two 75s in the third bin.
				Box[] columns = chart.ChartCore.SceneGraph.OfType<Box>().Where(b => b.Layer is HistogramLayer).ToArray();
				Assert.Equal(new double[] { 1, 1, 2, 1 }, columns.Select(b => (double)b.Value));
				// The last column's right edge lies within 2 pixels short of the X axis's mapped
				// maximum, so it ends inside the plot, and the largest value, 93, appears as a
				// label.
				Assert.InRange(columns.Last().rect.Right, Axis(chart, "X").MapMaximum - 2, Axis(chart, "X").MapMaximum);
				Assert.Contains(chart.ChartCore.SceneGraph.OfType<Text>(), t => t.text == "93");
			}
		}

		[Fact]
		public void PointsAddedToOrChangedInASeriesTheChartHoldsRepaintIt()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				// Unbinding the data source leaves only the series added by hand.
				chart.DataSource = null;
				chart.DataBind();
				chart.Legend.Visible = true;
				NumericSeries series = new NumericSeries();
				chart.Series.Add(series);
				series.Points.Add(new NumericDataPoint(7, "a", false));
				series.Points.Add(new NumericDataPoint(9, "b", false));
				Paint(chart);
				// Adding a point to a series the chart holds marks the chart dirty; after
				// painting, the single polyline has three points.
				series.Points.Add(new NumericDataPoint(3, "c", false));
				Assert.True(chart.ChartCore.Dirty);
				Paint(chart);
				Assert.Equal(3, chart.ChartCore.SceneGraph.OfType<Polyline>().Single().points.Length);
				// Replacing a point, changing a point's value and renaming the series each mark
				// the chart dirty; the value 2 reaches the first drawn point, and the label North
				// is drawn as text with the legend shown.
				series.Points[0] = new NumericDataPoint(1, "a", false);
				Assert.True(chart.ChartCore.Dirty);
				Paint(chart);
				series.Points[0].Value = 2;
				Assert.True(chart.ChartCore.Dirty);
				Paint(chart);
				Assert.Equal(2d, chart.ChartCore.SceneGraph.OfType<Polyline>().Single().points[0].Value);
				series.Label = "North";
				Assert.True(chart.ChartCore.Dirty);
				Paint(chart);
				Assert.Contains(chart.ChartCore.SceneGraph.OfType<Text>(), t => t.text == "North");
			}
		}

		[Fact]
		public void PointAShorterSeriesLacksIsDrawnAsAMissingValue()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				chart.DataSource = null;
				chart.DataBind();
				NumericSeries longer = new NumericSeries(), shorter = new NumericSeries();
				chart.Series.Add(longer);
				chart.Series.Add(shorter);
				foreach (double v in new double[] { 7, 9, 8 })
					longer.Points.Add(new NumericDataPoint(v, "", false));
				shorter.Points.Add(new NumericDataPoint(5, "", false));
				shorter.Points.Add(new NumericDataPoint(6, "", false));
				Paint(chart);
				// The shorter series lacks a third point, yet row 1 still gets a point at column
				// 2, drawn at the Y axis's mapped minimum; saving afterwards at another size must
				// not throw.
				DataPoint missing = chart.ChartCore.SceneGraph.OfType<Polyline>().SelectMany(p => p.points).Single(p => p.Row == 1 && p.Column == 2);
				Assert.Equal((int)Axis(chart, "Y").MapMinimum, missing.point.Y);
				chart.SaveTo(new MemoryStream(), ImageFormat.Png, new Size(600, 400), new SizeF(96, 96));
			}
		}

		[Fact]
		public void ChartNeverShownSavesAtAnotherSizeAndResolution()
		{
			// The chart is never placed on a form, so SaveTo must draw it without a window.
			using (UltraChart chart = new UltraChart { Size = new Size(400, 300), ChartType = ChartType.LineChart })
			{
				chart.DataSource = Sales();
				chart.DataBind();
				chart.TitleTop.Text = "Sales";
				float dpi = 0;
				int axisExtent = 0;
				// Keeps the largest resolution and X axis extent seen while items are drawn.
				chart.ChartDrawItem += (s, e) =>
				{
					dpi = Math.Max(dpi, e.Graphics.DpiX);
					axisExtent = Math.Max(axisExtent, chart.Axis.X.Extent);
				};
				MemoryStream png = new MemoryStream();
				chart.SaveTo(png, ImageFormat.Png, new Size(800, 600), new SizeF(192, 192));
				// Saving at 192 dpi gives an 800×600 image drawn with that resolution, while the X
				// axis extent stays at its 80.
				Assert.Equal(new Size(800, 600), new Bitmap(png).Size);
				Assert.Equal(192f, dpi);
				Assert.Equal(80, axisExtent);

				int extent = chart.TitleTop.Extent;
				// With the last argument true, the extent is scaled to the resolution and 80
				// becomes 160; afterwards the title's and the axis's own extents are back as they
				// were.
				chart.SaveTo(new MemoryStream(), ImageFormat.Png, new Size(800, 600), new SizeF(192, 192), true);
				Assert.Equal(160, axisExtent);
				Assert.Equal(extent, chart.TitleTop.Extent);
				Assert.Equal(80, chart.Axis.X.Extent);
			}
		}

		[Fact]
		public void ZeroThatNullHandlingPlotsIsInsideTheAxis()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				DataTable table = Sales();
				// North's February value is null; the Y axis starts at 0, and the point for that
				// cell lies on the axis's mapped minimum, inside the plot.
				table.Rows[0][2] = DBNull.Value;
				chart.DataSource = table;
				chart.DataBind();
				Paint(chart);
				DataPoint zero = chart.ChartCore.SceneGraph.OfType<Polyline>().SelectMany(p => p.points).Single(p => p.Row == 0 && p.Column == 1);
				Assert.Equal(0d, (double)Axis(chart, "Y").Minimum);
				Assert.Equal((int)Axis(chart, "Y").MapMinimum, zero.point.Y);
			}
		}

		[Fact]
		public void TableWithoutANumericColumnShowsTheLayersMessage()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				// A table with only a text column has nothing to plot: no polylines are drawn, and
				// the text SR_1014 appears instead.
				DataTable names = new DataTable();
				names.Columns.Add("Name", typeof(string));
				names.Rows.Add("North");
				chart.DataSource = names;
				chart.DataBind();
				Paint(chart);
				Assert.Contains(chart.ChartCore.SceneGraph.OfType<Text>(), t => t.text == "SR_1014");
				Assert.Empty(chart.ChartCore.SceneGraph.OfType<Polyline>());
			}
		}

		[Fact]
		public void MouseOverAndClickOnAPointRaiseDataEventsWithItsRowAndColumn()
		{
			Form form;
			MouseChart chart = OnForm<MouseChart>(out form);
			using (form)
			{
				chart.DataSource = null;
				chart.DataBind();
				// The key is how CompositeHitTest names the series below.
				NumericSeries series = new NumericSeries { Key = "north" };
				foreach (double v in new double[] { 10, 30, 20, 40 })
					series.Points.Add(new NumericDataPoint(v, "", false));
				chart.Series.Add(series);
				Paint(chart);

				DataPoint third = chart.ChartCore.SceneGraph.OfType<Polyline>().Single().points[2];
				// Goes from layer, series key and point index 2 back to the primitive drawn and
				// its hull; the ExclusivePoint it gives is then used as the spot to hover and
				// click.
				ReverseHitTest hit = chart.CompositeHitTest(third.Layer.LayerID, "north", 2);
				Assert.Same(third, hit.Primitive);
				Assert.Equal(new[] { third.point }, hit.Hull);

				List<string> events = new List<string>();
				chart.DataItemOver += (s, e) => events.Add("over " + e.DataRow + "," + e.DataColumn + "=" + e.DataValue);
				chart.DataItemOut += (s, e) => events.Add("out " + e.DataColumn);
				chart.ChartDataClicked += (s, e) => events.Add("click " + e.DataColumn);
				// Hovering raises DataItemOver for row 0, column 2, value 20, and shows 20 as the
				// tooltip; the click raises ChartDataClicked, and moving to the corner raises
				// DataItemOut and hides the tooltip.
				chart.MoveMouse(hit.ExclusivePoint);
				Assert.True(chart.Tooltip.Visible);
				Assert.Equal("20", chart.Tooltip.Text);
				chart.ClickMouse(hit.ExclusivePoint);
				chart.MoveMouse(new Point(1, 1));
				Assert.False(chart.Tooltip.Visible);
				Assert.Equal(new[] { "over 0,2=20", "click 2", "out 2" }, events);

				// With the crosshair on, gray lines through the mouse at 200,150 must cover more
				// than 200 pixels of a 3-pixel column strip and more than 300 of a 3-pixel row
				// strip.
				chart.EnableCrossHair = true;
				chart.MoveMouse(new Point(200, 150));
				Bitmap crossed = Paint(chart);
				Assert.True(CountColor(crossed.Clone(new Rectangle(199, 0, 3, 300), crossed.PixelFormat), Color.Gray) > 200);
				Assert.True(CountColor(crossed.Clone(new Rectangle(0, 149, 400, 3), crossed.PixelFormat), Color.Gray) > 300);
			}
		}

		[Fact]
		public void AxisIsDrawnWhileVisibleAndASecondAxisOnALineChartToo()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				// An axis counts as drawn when some text primitive belongs to its layer.
				Func<string, bool> labelled = name => chart.ChartCore.SceneGraph.OfType<Text>().Any(t => t.Layer == Axis(chart, name));
				Paint(chart);
				Assert.True(labelled("Y"));
				Assert.False(labelled("Y2"));
				// Hiding Y and showing Y2 moves the labels to Y2; changing Y2 to a logarithmic
				// type marks the chart dirty.
				chart.Axis.Y.Visible = false;
				chart.Axis.Y2.Visible = true;
				Paint(chart);
				Assert.False(labelled("Y"));
				Assert.True(labelled("Y2"));
				chart.Axis.Y2.NumericAxisType = NumericAxisType.Logarithmic;
				Assert.True(chart.ChartCore.Dirty);
			}
		}

		[Fact]
		public void DraggingAnAxisScrollBarScrollsAndScalesThePartOfTheRangeShown()
		{
			Form form;
			MouseChart chart = OnForm<MouseChart>(out form);
			using (form)
			{
				// The full X range runs from 0 to 3, as the later checks multiply by 3, so scale
				// 0.5 shows 0 to 1.5.
				chart.Axis.X.ScrollScale.Visible = true;
				chart.Axis.X.ScrollScale.Scale = 0.5;
				Paint(chart);
				Assert.Equal(1.5, (double)Axis(chart, "X").Maximum);
				List<string> events = new List<string>();
				chart.Scrolling += (s, e) => events.Add("scroll");
				chart.Scaling += (s, e) => events.Add("scale");
				// The thumb is the only box filled dark gray.
				Func<Box> thumb = () => chart.ChartCore.SceneGraph.OfType<Box>().Single(b => b.PE.Fill == Color.DarkGray);
				// A quarter of the axis's width in pixels; dragging by it moves the view a quarter
				// of the whole range.
				int quarter = (int)(Axis(chart, "X").MapMaximum - Axis(chart, "X").MapMinimum) / 4;

				Point middle = new Point(thumb().rect.Left + thumb().rect.Width / 2, thumb().rect.Top + 2);
				// Dragging the thumb's middle right by a quarter scrolls to 0.25, so after
				// painting the minimum is 0.25×3 = 0.75.
				chart.DragMouse(middle, middle + new Size(quarter, 0));
				Assert.Equal(0.25, chart.Axis.X.ScrollScale.Scroll, 2);
				Assert.True(chart.ChartCore.Dirty);
				Paint(chart);
				Assert.Equal(chart.Axis.X.ScrollScale.Scroll * 3, (double)Axis(chart, "X").Minimum, 6);

				// Dragging near the thumb's right end left by a quarter shrinks the scale to 0.25,
				// raising Scaling after the earlier Scrolling; the maximum becomes (0.25+0.25)×3 =
				// 1.5.
				Point end = new Point(thumb().rect.Right - 2, middle.Y);
				chart.DragMouse(end, end - new Size(quarter, 0));
				Assert.Equal(0.25, chart.Axis.X.ScrollScale.Scale, 2);
				Assert.Equal(new[] { "scroll", "scale" }, events);
				Paint(chart);
				Assert.Equal((chart.Axis.X.ScrollScale.Scroll + chart.Axis.X.ScrollScale.Scale) * 3, (double)Axis(chart, "X").Maximum, 6);
			}
		}

		[Fact]
		public void ChartPrintsAndDrawsIntoAGivenGraphics()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				Paint(chart);
				Color line = LineColor(chart, 0);

				PrintDocument document = chart.PrintDocument;
				// Mono's PrintDocument.Print asks for an installed printer, so the page is printed as Print does it: through OnPrintPage onto the page's Graphics.
				using (Bitmap page = new Bitmap(850, 1100))
				using (Graphics g = Graphics.FromImage(page))
				{
					// Margins of 100 pixels on an 850×1100 page; after one page, HasMorePages is
					// false, the line colour appears, and the pixel at 50,50 outside the margins
					// stays transparent.
					PrintPageEventArgs args = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), new PageSettings());
					typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(document, new object[] { args });
					Assert.False(args.HasMorePages);
					Assert.True(CountColor(page, line) > 100);
					Assert.Equal(0, page.GetPixel(50, 50).A);
				}

				using (Bitmap bitmap = new Bitmap(400, 300))
				{
					// Draws the chart into a caller's Graphics, where the lines must appear too.
					using (Graphics g = Graphics.FromImage(bitmap))
						chart.RenderPdfFriendlyGraphics(g);
					Assert.True(CountColor(bitmap, line) > 100);
				}
			}
		}

		[Fact]
		public void ChartSavesAnImageAnSvgDocumentAndAFlashFile()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				Bitmap before = Paint(chart);
				MemoryStream png = new MemoryStream();
				// A PNG at the chart's own size matches the painted bitmap pixel for pixel.
				chart.SaveTo(png, ImageFormat.Png);
				png.Position = 0;
				Assert.True(SamePixels(before, new Bitmap(png)));

				MemoryStream svg = new MemoryStream();
				// The SVG output must parse as XML with an svg root, and its lines must appear as
				// polyline or path elements.
				chart.SaveTo(svg, RenderingType.Svg);
				XDocument document = XDocument.Parse(Encoding.UTF8.GetString(svg.ToArray()));
				Assert.Equal("svg", document.Root.Name.LocalName);
				Assert.NotEmpty(document.Descendants().Where(e => e.Name.LocalName == "polyline" || e.Name.LocalName == "path"));

				MemoryStream swf = new MemoryStream();
				chart.SaveTo(swf, RenderingType.Flash);
				// An uncompressed SWF file starts with the three bytes FWS.
				Assert.Equal("FWS", Encoding.ASCII.GetString(swf.ToArray(), 0, 3));

				MemoryStream large = new MemoryStream();
				// Saving at another size and resolution gives an 800×500 image, but the screen
				// renderer's chartImage, read from the private renderCS field, must stay the same,
				// and so must the next paint.
				chart.SaveTo(large, ImageFormat.Png, new Size(800, 500), new SizeF(192, 192));
				large.Position = 0;
				Bitmap image = new Bitmap(large);
				Assert.Equal(new Size(800, 500), image.Size);
				GdiRenderer screen = (GdiRenderer)typeof(UltraChart).GetField("renderCS", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart);
				Assert.True(SamePixels(before, screen.chartImage));
				Assert.True(SamePixels(before, Paint(chart)));
			}
		}

		[Fact]
		public void PresetGivesAFreshChartTheSameTypeAndAppearances()
		{
			using (UltraChart chart = new UltraChart())
			using (UltraChart fresh = new UltraChart())
			{
				// A preset of type All, loaded with reset, must give a fresh chart the same type,
				// title, border thickness and back colour.
				chart.ChartType = ChartType.HistogramChart;
				chart.TitleTop.Text = "Sales";
				chart.Border.Thickness = 3;
				chart.BackColor = Color.Beige;
				MemoryStream stream = new MemoryStream();
				Serializer.SavePreset(chart, stream, "Sales", "A histogram", PresetType.All);
				stream.Position = 0;
				Serializer.LoadPreset(fresh, stream, true);

				Assert.Equal(ChartType.HistogramChart, fresh.ChartType);
				Assert.Equal("Sales", fresh.TitleTop.Text);
				Assert.Equal(3, fresh.Border.Thickness);
				Assert.Equal(Color.Beige.ToArgb(), fresh.BackColor.ToArgb());
			}
		}

		[Fact]
		public void AboutDialogRefusesTheUnsignedChartAndTheWatermarkIsDue()
		{
			Form form;
			UltraChart chart = OnForm<UltraChart>(out form);
			using (form)
			{
				// The dialog is built from its resources; its Load refuses, and the window system hands the error to ThreadException.
				AboutDialog dialog = new AboutDialog(chart);
				Exception refused = null;
				// Keeps the exception and closes the dialog so that ShowDialog returns.
				ThreadExceptionEventHandler handler = (s, e) => { refused = e.Exception; dialog.Close(); };
				Application.ThreadException += handler;
				try
				{
					dialog.ShowDialog();
				}
				finally
				{
					// The handler is removed in finally, so later tests do not run it.
					Application.ThreadException -= handler;
				}
				Assert.IsType<NotSupportedException>(refused);
				Assert.Equal("LE_NotSupportedException_0", refused.Message);
				// DrawWatermark into a small bitmap must return true for this chart.
				using (Bitmap bitmap = new Bitmap(10, 10))
				using (Graphics g = Graphics.FromImage(bitmap))
					Assert.True(WatermarkUtils.DrawWatermark(g, false, chart));
			}
		}
	}
}
