/*
 * Builds composite charts in code, draws them once with ChartCore.DrawChart and inspects the
 * resulting scene graph of primitives. Axis adds an axis to the area and returns its key, and
 * Layer uses those keys to bind a new layer's X and Y, so every layer is wired to its axes before
 * drawing. Positions are checked against the area's InnerBounds with one pixel of slack, and
 * labels are read from the Text primitives. The last test drags a scroll bar thumb and redraws to
 * see the shown range move.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Xunit;

namespace Tests
{
	public class ChartCompositeTests
	{
		/// <summary>
		/// A custom range is set only when max exceeds min. Passing 0, 0 leaves the range
		/// automatic, which the string axes and the flat-data test rely on.
		/// </summary>
		private static string Axis(ChartArea area, string key, AxisNumber side, AxisDataType type, double min, double max)
		{
			AxisItem axis = new AxisItem();
			axis.Key = key;
			axis.OrientationType = side;
			axis.DataType = type;
			if (max > min)
			{
				axis.RangeType = AxisRangeType.Custom;
				axis.RangeMin = min;
				axis.RangeMax = max;
			}
			area.Axes.Add(axis);
			return key;
		}

		/// <summary>
		/// The layer gets one numeric series whose points are labelled p0, p1 and so on, none
		/// marked empty. It is added to the chart's layers before being returned.
		/// </summary>
		private static ChartLayerAppearance Layer(UltraChart chart, ChartArea area, ChartType type, string x, string y, params double[] values)
		{
			ChartLayerAppearance layer = new ChartLayerAppearance();
			layer.ChartType = type;
			layer.ChartArea = area;
			layer.AxisXKey = x;
			layer.AxisYKey = y;
			NumericSeries series = new NumericSeries();
			for (int i = 0; i < values.Length; i++)
				series.Points.Add(new NumericDataPoint(values[i], "p" + i, false));
			layer.Series.Add(series);
			chart.CompositeChart.ChartLayers.Add(layer);
			return layer;
		}

		private static void Near(int expected, int actual)
		{
			// Allows one pixel either way for rounding of scaled coordinates.
			Assert.InRange(actual, expected - 1, expected + 1);
		}

		[Fact]
		public void AreaDrawsLineAndHistogramLayersEachOnItsOwnAxes()
		{
			using (UltraChart chart = new UltraChart())
			{
				chart.Size = new Size(500, 400);
				chart.ChartType = ChartType.Composite;
				ChartArea area = new ChartArea();
				chart.CompositeChart.ChartAreas.Add(area);
				ChartLayerAppearance line = Layer(chart, area, ChartType.LineChart,
					Axis(area, "lineX", AxisNumber.X_Axis, AxisDataType.String, 0, 0), Axis(area, "lineY", AxisNumber.Y_Axis, AxisDataType.Numeric, 0, 100), 10, 50, 90);
				ChartLayerAppearance histogram = Layer(chart, area, ChartType.HistogramChart,
					Axis(area, "histogramX", AxisNumber.X2_Axis, AxisDataType.String, 0, 0), Axis(area, "histogramY", AxisNumber.Y2_Axis, AxisDataType.Numeric, 0, 4), 1, 2, 2, 3, 3, 3);
				// A second Y2 axis, 0 to 1, becomes the histogram's extra Y axis, beside the 0 to
				// 4 axis that carries its counts.
				histogram.AxisY2Key = Axis(area, "curveY", AxisNumber.Y2_Axis, AxisDataType.Numeric, 0, 1);

				chart.ChartCore.DrawChart();

				Rectangle inner = area.InnerBounds;
				Assert.True(area.Bounds.IsEmpty && inner.Width > 0 && inner.Height > 0);
				Polyline polyline = chart.ChartCore.SceneGraph.OfType<Polyline>().Single(p => p.Layer == line.ChartLayer);
				for (int i = 0; i < 3; i++)
				{
					// Three labels on a string axis sit at 0, 1/2 and 1 of the width. Values 10,
					// 50 and 90 on the 0..100 axis sit at 10%, 50% and 90% of the height, which is
					// (10 + 40 * i) / 100 for i = 0, 1, 2.
					Near(inner.Left + inner.Width * i / 2, polyline.points[i].point.X);
					Near(inner.Bottom - inner.Height * (10 + 40 * i) / 100, polyline.points[i].point.Y);
				}

				Box[] boxes = chart.ChartCore.SceneGraph.OfType<Box>().Where(b => b.Layer == histogram.ChartLayer).ToArray();
				// Values 1, 2, 2, 3, 3, 3 fall into three bins, whose boxes carry counts of 1, 2
				// and 3.
				Assert.Equal(new[] { 1, 2, 3 }, boxes.Select(b => (int)(double)b.Value));
				for (int i = 0; i < boxes.Length; i++)
				{
					// six points put the bins of the label axis at 0, 1/5 and 2/5 of the width; counts on the 0..4 Y2 axis
					Near(inner.Left + inner.Width * i / 5, boxes[i].rect.X);
					// A count of i + 1 on the 0..4 axis puts the box top (i + 1) / 4 of the height
					// above the bottom; for i = 2 that is 3/4.
					Near(inner.Bottom - inner.Height * (i + 1) / 4, boxes[i].rect.Y);
					Assert.True(inner.Contains(boxes[i].rect.Location) && boxes[i].rect.Bottom <= inner.Bottom + 1);
				}
				Assert.Contains(chart.ChartCore.SceneGraph.OfType<Text>(), t => t.text == "p1");
			}
		}

		[Fact]
		public void AxesTickAtTheirPercentageOrAtPowersOfTheLogBaseAndLabelInTheirFormat()
		{
			using (UltraChart chart = new UltraChart())
			{
				chart.Size = new Size(500, 400);
				chart.ChartType = ChartType.Composite;
				ChartArea area = new ChartArea();
				chart.CompositeChart.ChartAreas.Add(area);
				ChartLayerAppearance line = Layer(chart, area, ChartType.LineChart,
					Axis(area, "x", AxisNumber.X_Axis, AxisDataType.Numeric, 0, 2), Axis(area, "y", AxisNumber.Y_Axis, AxisDataType.Numeric, 1, 1000), 10, 100, 1000);
				foreach (AxisItem axis in area.Axes)
				{
					axis.TickmarkStyle = AxisTickStyle.Percentage;
					axis.TickmarkPercentage = 50;
					if (axis.Key == "y")
					{
						axis.NumericAxisType = NumericAxisType.Logarithmic;
						axis.Labels.ItemFormat = AxisItemLabelFormat.Custom;
						axis.Labels.ItemFormatString = "<DATA_VALUE:0.0>";
					}
				}

				chart.ChartCore.DrawChart();

				Rectangle inner = area.InnerBounds;
				Polyline polyline = chart.ChartCore.SceneGraph.OfType<Polyline>().Single(p => p.Layer == line.ChartLayer);
				for (int i = 0; i < 3; i++)
					Near(inner.Bottom - inner.Height * (i + 1) / 3, polyline.points[i].point.Y);
				string[] labels = chart.ChartCore.SceneGraph.OfType<Text>().Select(t => t.text).ToArray();
				// The X axis ticks at 0%, 50% and 100% of 0..2, while the log axis labels its
				// powers of ten in the custom format.
				Assert.Equal(new[] { "0", "1", "2", "1.0", "10.0", "100.0", "1000.0" }, labels);
			}
		}

		[Fact]
		public void AnAreaAxisWhoseVisibleIsOffIsNotDrawnNorItsScrollBarButStillMapsItsLayer()
		{
			using (UltraChart chart = new UltraChart())
			{
				chart.Size = new Size(500, 400);
				chart.ChartType = ChartType.Composite;
				ChartArea area = new ChartArea();
				chart.CompositeChart.ChartAreas.Add(area);
				ChartLayerAppearance line = Layer(chart, area, ChartType.LineChart,
					Axis(area, "x", AxisNumber.X_Axis, AxisDataType.String, 0, 0), Axis(area, "y", AxisNumber.Y_Axis, AxisDataType.Numeric, 0, 100), 10, 50, 90);
				AxisItem y = area.Axes.Cast<AxisItem>().Last();
				// The hidden axis is given a visible scroll bar, yet neither the axis nor that bar
				// is drawn.
				y.Visible = false;
				y.ScrollScale.Visible = true;

				chart.ChartCore.DrawChart();

				Rectangle inner = area.InnerBounds;
				Polyline polyline = chart.ChartCore.SceneGraph.OfType<Polyline>().Single(p => p.Layer == line.ChartLayer);
				for (int i = 0; i < 3; i++)
					Near(inner.Bottom - inner.Height * (10 + 40 * i) / 100, polyline.points[i].point.Y);
				Assert.Equal(new[] { "p0", "p1", "p2" }, chart.ChartCore.SceneGraph.OfType<Text>().Select(t => t.text));
				Assert.DoesNotContain(chart.ChartCore.SceneGraph.OfType<Primitive>(), p => p.Layer is Axis && ((Axis)p.Layer).AxisNumber == AxisNumber.Y_Axis);
				// A DarkGray box is how the drag test finds the scroll bar thumb, so its absence
				// means no thumb was drawn.
				Assert.DoesNotContain(chart.ChartCore.SceneGraph.OfType<Box>(), b => b.PE != null && b.PE.Fill == Color.DarkGray);
			}
		}

		[Fact]
		public void AnAutomaticAxisOverFlatNegativeDataKeepsItsLowestLabelAtTheBottom()
		{
			using (UltraChart chart = new UltraChart())
			{
				chart.Size = new Size(500, 400);
				chart.ChartType = ChartType.Composite;
				ChartArea area = new ChartArea();
				chart.CompositeChart.ChartAreas.Add(area);
				// Both values are -10, so the automatic range has to open out around a single flat
				// value.
				Layer(chart, area, ChartType.LineChart, Axis(area, "x", AxisNumber.X_Axis, AxisDataType.String, 0, 0), Axis(area, "y", AxisNumber.Y_Axis, AxisDataType.Numeric, 0, 0), -10, -10);

				chart.ChartCore.DrawChart();

				// Point labels are dropped, and the axis labels are ordered from the lowest on
				// screen to the highest before being parsed.
				double[] values = chart.ChartCore.SceneGraph.OfType<Text>().Where(t => !t.text.StartsWith("p"))
					.OrderByDescending(t => t.bounds.Y).Select(t => double.Parse(t.text)).ToArray();
				// The bottom label must be below -10 and the top one above it.
				Assert.True(values.Length > 1 && values.First() < -10 && values.Last() > -10, string.Join(" ", values));
			}
		}

		[Fact]
		public void AHeatMapAreaCountsItsColumnsAlongXAndItsRowsUpY()
		{
			using (UltraChart chart = new UltraChart())
			{
				chart.Size = new Size(500, 400);
				chart.ChartType = ChartType.Composite;
				ChartArea area = new ChartArea();
				chart.CompositeChart.ChartAreas.Add(area);
				ChartLayerAppearance heatMap = Layer(chart, area, ChartType.HeatMapChart, Axis(area, "x", AxisNumber.X_Axis, AxisDataType.String, 0, 0), Axis(area, "y", AxisNumber.Y_Axis, AxisDataType.String, 0, 0), 1, 2, 3);
				// The same series is added a second time, giving two rows of three cells.
				heatMap.Series.Add(heatMap.Series[0]);

				chart.ChartCore.DrawChart();

				Text[] labels = chart.ChartCore.SceneGraph.OfType<Text>().ToArray();
				// The three column labels lie below the plot, and the two row labels lie to its
				// left.
				Assert.Equal(new[] { "p0", "p1", "p2" }, labels.Where(t => t.bounds.Y > area.InnerBounds.Bottom).Select(t => t.text));
				Assert.Equal(2, labels.Count(t => t.bounds.X < area.InnerBounds.Left));
			}
		}

		[Fact]
		public void DraggingAnAreaAxisScrollBarScrollsThePartOfTheRangeShown()
		{
			using (ChartControlTests.MouseChart chart = new ChartControlTests.MouseChart())
			{
				chart.Size = new Size(500, 400);
				chart.ChartType = ChartType.Composite;
				ChartArea area = new ChartArea();
				chart.CompositeChart.ChartAreas.Add(area);
				Layer(chart, area, ChartType.LineChart, Axis(area, "x", AxisNumber.X_Axis, AxisDataType.String, 0, 0), Axis(area, "y", AxisNumber.Y_Axis, AxisDataType.Numeric, 0, 100), 10, 20, 30, 40, 50, 60, 70, 80);
				AxisItem x = area.Axes.Cast<AxisItem>().First();
				x.ScrollScale.Visible = true;
				// Scale 0.5 shows half of the eight points, p0 to p3, while the scroll is at its
				// start.
				x.ScrollScale.Scale = 0.5;
				List<string> events = new List<string>();
				chart.Scrolling += (s, e) => events.Add("scroll");
				Func<IEnumerable<string>> items = () => chart.ChartCore.SceneGraph.OfType<Text>().Select(t => t.text).Where(t => t.StartsWith("p"));
				chart.ChartCore.DrawChart();
				Assert.Equal(new[] { "p0", "p1", "p2", "p3" }, items());

				Box thumb = chart.ChartCore.SceneGraph.OfType<Box>().Single(b => b.PE.Fill == Color.DarkGray);
				Point middle = new Point(thumb.rect.Left + thumb.rect.Width / 2, thumb.rect.Top + 2);
				// The press starts at the thumb's centre, two pixels below its top, and moves
				// right by half the thumb's width.
				chart.DragMouse(middle, middle + new Size(thumb.rect.Width / 2, 0));
				// A scroll of 0.25 over eight points starts the view at index 2, hence p2 to p5
				// after the redraw. The drag raises exactly one Scrolling event and leaves the
				// chart dirty until it is drawn again.
				Assert.Equal(0.25, x.ScrollScale.Scroll, 2);
				Assert.Equal(new[] { "scroll" }, events);
				Assert.True(chart.ChartCore.Dirty);
				chart.ChartCore.DrawChart();
				Assert.Equal(new[] { "p2", "p3", "p4", "p5" }, items());
			}
		}
	}
}
