/*
 * Drives the chart core end to end: a stub component hands out appearances, Draw binds a data
 * source into the shared data appearance, sizes the core to 400x300 and draws, and each test then
 * inspects the scene graph's primitives by layer and row. Expected pixel positions are computed
 * through the layer's own X and Y axes via Map, so the assertions follow whatever scaling the core
 * chose. Tests that attach an event handler or annotation repeat Draw's steps inline, because
 * those must be in place before DrawChart. Appearances live on the component, so a change made
 * there feeds into the next DrawChart on the same core.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Tests
{
	public class ChartCoreTests
	{
		/// <summary>Hands out the chart-wide appearances, as the control does.</summary>
		private class Component : IChartComponent
		{
			/// <summary>
			/// Keyed by appearance type; tests add further entries such as ColumnLine and AxisX
			/// before drawing, and a type never added reads back as null from the Hashtable.
			/// </summary>
			public readonly Hashtable Appearances = new Hashtable();

			public Component()
			{
				this.Appearances[ChartAppearanceTypes.Line] = new LineChartAppearance(this);
				this.Appearances[ChartAppearanceTypes.Histogram] = new HistogramChartAppearance(this);
				this.Appearances[ChartAppearanceTypes.Data] = new DataAppearance(this);
				this.Appearances[ChartAppearanceTypes.Empty] = new EmptyAppearance();
				this.Appearances[ChartAppearanceTypes.Stack] = new StackAppearance(this);
				this.Appearances[ChartAppearanceTypes.TitleTop] = new TitleAppearance(this, TitleLocation.Top, TextOrientation.Horizontal);
			}

			/// <summary>
			/// A no-op, so changing an appearance never redraws by itself; tests call DrawChart
			/// again to see the change.
			/// </summary>
			public void Invalidate(CacheLevel level) { }
			public ChartAppearance GetChartAppearance(ChartAppearanceTypes type) { return (ChartAppearance)this.Appearances[type]; }
			public RenderingType RenderingType { get { return RenderingType.Image; } }
			public LineChartAppearance Line { get { return (LineChartAppearance)this.Appearances[ChartAppearanceTypes.Line]; } }
		}

		/// <summary>
		/// The data appearance belongs to the component, so binding here replaces whatever source
		/// an earlier Draw on the same component bound.
		/// </summary>
		private static ChartCore Draw(Component component, ChartType type, object source)
		{
			DataAppearance data = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			data.DataSource = source;
			data.DataBind();
			ChartCore core = new ChartCore(component);
			core.ChartType = type;
			core.SetSize(400, 300);
			core.DrawChart();
			return core;
		}

		/// <summary>
		/// Adds a Region text column and four double columns Q1 to Q4, then fills rows four cells
		/// at a time: 12 cells give rows R0, R1 and R2, and integer division drops a trailing
		/// partial row (6 cells give one row). Null cells become DBNull.
		/// </summary>
		private static DataTable Table(params double?[] cells)
		{
			DataTable table = new DataTable();
			table.Columns.Add("Region", typeof(string));
			foreach (string name in new[] { "Q1", "Q2", "Q3", "Q4" })
				table.Columns.Add(name, typeof(double));
			for (int row = 0; row < cells.Length / 4; row++)
				table.Rows.Add(new object[] { "R" + row }.Concat(cells.Skip(row * 4).Take(4).Select(c => c.HasValue ? (object)c.Value : DBNull.Value)).ToArray());
			return table;
		}

		/// <summary>
		/// Only line-layer polylines of that row are returned; a row split by an unplotted null
		/// yields more than one.
		/// </summary>
		private static Polyline[] Lines(ChartCore core, int row)
		{
			return core.SceneGraph.OfType<Polyline>().Where(l => l.Layer is LineLayer && l.Row == row).ToArray();
		}

		[Fact]
		public void LineChartDrawsARowALineAtTheValuesWithLabels()
		{
			Component component = new Component();
			ChartTextAppearance text = new ChartTextAppearance();
			text.ItemFormatString = "v<DATA_VALUE>";
			component.Line.ChartText.Add(text);
			ChartCore core = Draw(component, ChartType.LineChart, Table(1, 5, 3, 8, 2, 4, 6, 7, 9, 1, 2, 3));

			LineLayer layer = (LineLayer)core.GetChartLayer();
			IAdvanceAxis x = (IAdvanceAxis)layer.Grid["X"], y = (IAdvanceAxis)layer.Grid["Y"];
			double[] values = { 1, 5, 3, 8, 2, 4, 6, 7, 9, 1, 2, 3 };
			for (int row = 0; row < 3; row++)
			{
				Polyline line = Assert.Single(Lines(core, row));
				Assert.Equal(4, line.points.Length);
				for (int j = 0; j < 4; j++)
				{
					// Expected coordinates are truncated with an int cast to match the integer
					// points the core stores.
					Assert.Equal((int)x.Map(j), line.points[j].point.X);
					Assert.Equal((int)y.Map(values[row * 4 + j]), line.points[j].point.Y);
				}
			}
			// Adjacent rows must be stroked in different colours.
			Assert.NotEqual(Lines(core, 0)[0].PE.Stroke, Lines(core, 1)[0].PE.Stroke);
			string[] texts = core.SceneGraph.OfType<Text>().Select(t => t.text).ToArray();
			Assert.Subset(new HashSet<string>(texts), new HashSet<string> { "Q1", "Q2", "Q3", "Q4" });
			// One label per data cell, each carrying the v prefix from ItemFormatString: 3 rows of
			// 4 give 12.
			Assert.Equal(12, texts.Count(t => t.StartsWith("v")));
			Assert.Contains("v8", texts);
			List<Primitive> scene = core.SceneGraph.OfType<Primitive>().ToList();
			// The last GraphicsContext before the v8 label is the clip in force when that label is
			// drawn; a nonzero top shows the labels are clipped to a region below the chart's top
			// edge.
			GraphicsContext labelClip = scene.Take(scene.FindIndex(p => p is Text && ((Text)p).text == "v8")).OfType<GraphicsContext>().Last();
			Assert.NotEqual(0, labelClip.GetClipBounds().Y);
		}

		[Theory]
		[InlineData(NullHandling.DontPlot)]
		[InlineData(NullHandling.Zero)]
		[InlineData(NullHandling.InterpolateSimple)]
		public void NullCellFollowsNullHandling(NullHandling handling)
		{
			Component component = new Component();
			component.Line.NullHandling = handling;
			// Row 0 is 2, null, 6, 8, so the null sits in column 1.
			ChartCore core = Draw(component, ChartType.LineChart, Table(2, null, 6, 8, 1, 2, 3, 4, 5, 6, 7, 8));
			IAdvanceAxis y = (IAdvanceAxis)core.GetChartLayer().Grid["Y"];

			Polyline[] lines = Lines(core, 0);
			DataPoint[] atNull = lines.SelectMany(l => l.points).Where(p => p.Column == 1).ToArray();
			if (handling == NullHandling.DontPlot)
			{
				// DontPlot breaks row 0 into two polylines at the gap and emits no point for
				// column 1.
				Assert.Equal(2, lines.Length);
				Assert.Empty(atNull);
			}
			else
			{
				Assert.NotEmpty(atNull);
				// InterpolateSimple is expected at 4, midway between the neighbours 2 and 6; the
				// one-pixel tolerance absorbs rounding in the mapped Y.
				double expected = handling == NullHandling.Zero ? 0 : 4;
				Assert.All(atNull, p => Assert.InRange(p.point.Y, (int)y.Map(expected) - 1, (int)y.Map(expected) + 1));
			}
		}

		[Fact]
		public void InterpolateValuesHandlersSetTheFilledValue()
		{
			Component component = new Component();
			component.Line.NullHandling = NullHandling.InterpolateCustom;
			DataAppearance data = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			data.DataSource = Table(2, null, 6, 8, 1, 2, 3, 4);
			data.DataBind();
			ChartCore core = new ChartCore(component);
			core.ChartType = ChartType.LineChart;
			core.SetSize(400, 300);
			// The handler has to be attached before DrawChart; it writes 7 into every null index
			// of the series.
			core.InterpolateValues += (sender, e) => { foreach (int i in e.NullIndices) e.Values[i] = 7; };
			core.DrawChart();

			IAdvanceAxis y = (IAdvanceAxis)core.GetChartLayer().Grid["Y"];
			DataPoint filled = Lines(core, 0).SelectMany(l => l.points).First(p => p.Column == 1);
			Assert.InRange(filled.point.Y, (int)y.Map(7d) - 1, (int)y.Map(7d) + 1);
		}

		[Fact]
		public void StackedLineOfMixedSignsShowsTheMessageInsteadOfLines()
		{
			// The -2 in row 0 puts negative and positive values in one stacked chart.
			ChartCore core = Draw(new Component(), ChartType.StackLineChart, Table(1, -2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4));

			// The message appears as its resource key, and no line-layer polyline is drawn at all.
			Assert.Contains(core.SceneGraph.OfType<Text>(), t => t.text == "SR_1073");
			Assert.DoesNotContain(core.SceneGraph.OfType<Polyline>(), l => l.Layer is LineLayer);
		}

		[Fact]
		public void StackedLinesRunAtTheRunningSums()
		{
			// Three identical rows 1, 2, 3, 4, so the top row's last point sits at the running sum
			// 4 + 4 + 4 = 12.
			ChartCore core = Draw(new Component(), ChartType.StackLineChart, Table(1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4));
			IAdvanceAxis y = (IAdvanceAxis)core.GetChartLayer().Grid["Y"];

			Polyline top = core.SceneGraph.OfType<Polyline>().Single(l => l.Row == 2 && l.Layer is LineLayer);
			Assert.Equal((int)y.Map(12d), top.points[3].point.Y);
		}

		[Fact]
		public void ColumnLineChartDrawsItsLineDataOnTheSecondAxes()
		{
			Component component = new Component();
			ColumnLineChartAppearance hybrid = new ColumnLineChartAppearance(component);
			component.Appearances[ChartAppearanceTypes.ColumnLine] = hybrid;
			// The line part is bound through the hybrid appearance's own LineData, so Draw below
			// is given no main source; its two rows give two line-layer polylines.
			hybrid.LineData.DataSource = Table(1, 2, 3, 4, 4, 3, 2, 1);
			hybrid.LineData.DataBind();
			ChartCore core = Draw(component, ChartType.ColumnLineChart, null);

			Assert.Equal(2, core.SceneGraph.OfType<Polyline>().Count(l => l.Layer is LineLayer));
			Assert.Equal("03", core.GetChartLayer().LayerID);
		}

		[Fact]
		public void HistogramCountsBinsAndDrawsABellCurve()
		{
			Component component = new Component();
			((HistogramChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Histogram)).ColumnAppearance.StringAxis = false;
			AxisAppearance axisX = new AxisAppearance();
			axisX.TickmarkStyle = AxisTickStyle.DataInterval;
			axisX.TickmarkInterval = 2;
			component.Appearances[ChartAppearanceTypes.AxisX] = axisX;
			// With a data-interval tickmark of 2 the bins are [0,2), [2,4), [4,6), [6,8) and
			// [8,10), holding 3, 5, 5, 3 and 4 of these 20 values.
			double[] values = { 0, 1, 1.5, 2, 2.5, 3, 3, 3.5, 4, 4.5, 5, 5, 5.5, 6, 6.5, 7, 8, 8.5, 9, 9.5 };
			ChartCore core = Draw(component, ChartType.HistogramChart, values);

			Box[] boxes = core.SceneGraph.OfType<Box>().Where(b => b.Layer is HistogramLayer).ToArray();
			Assert.Equal(new double[] { 3, 5, 5, 3, 4 }, boxes.Select(b => (double)b.Value));
			// Each bin box gets its own fill colour.
			Assert.Equal(boxes.Length, boxes.Select(b => b.PE.Fill).Distinct().Count());
			Polyline curve = Assert.Single(core.SceneGraph.OfType<Polyline>(), l => l.Layer is HistogramLayer);
			Assert.Equal(21, curve.points.Length);
			int peak = curve.points.Select(p => p.point.Y).Min();
			// 21 curve points whose two ends lie lower on screen (larger Y) than the highest
			// point, a single hump.
			Assert.True(curve.points[0].point.Y > peak && curve.points[20].point.Y > peak);

			// A custom range of 2 to 10 drops the first bin while the counts of the other four
			// stay the same.
			axisX.RangeType = AxisRangeType.Custom;
			axisX.RangeMin = 2;
			axisX.RangeMax = 10;
			core.DrawChart();
			Assert.Equal(new double[] { 5, 5, 3, 4 }, core.SceneGraph.OfType<Box>().Where(b => b.Layer is HistogramLayer).Select(b => (double)b.Value));

			((HistogramChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Histogram)).ColumnIndex = 0;
			// The custom range 2 to 10 is still set on axisX, so three 4s fall in the second of
			// the bins [2,4), [4,6), [6,8), [8,10), giving 0, 3, 0, 0; for these identical values
			// no curve is drawn.
			core = Draw(component, ChartType.HistogramChart, new double[] { 4, 4, 4 });
			Assert.Equal(new double[] { 0, 3, 0, 0 }, core.SceneGraph.OfType<Box>().Where(b => b.Layer is HistogramLayer).Select(b => (double)b.Value));
			Assert.DoesNotContain(core.SceneGraph.OfType<Polyline>(), l => l.Layer is HistogramLayer);
		}

		[Fact]
		public void ChartTypesWithoutADataLayerDrawFrameAndTitleOnly()
		{
			Component component = new Component();
			((TitleAppearance)component.GetChartAppearance(ChartAppearanceTypes.TitleTop)).Text = "Sales";
			// For a column chart the core builds no data layer here, so only border and title
			// primitives remain.
			ChartCore core = Draw(component, ChartType.ColumnChart, Table(1, 2, 3, 4));

			Assert.Null(core.GetChartLayer());
			Assert.Contains(core.SceneGraph.OfType<Text>(), t => t.text == "Sales");
			Assert.All(core.SceneGraph.OfType<Primitive>(), p => Assert.True(p.Layer is BorderLayer || p.Layer is TitleLayer));
		}

		[Fact]
		public void BoxAnnotationIsDrawnAtItsDataPoint()
		{
			Component component = new Component();
			DataAppearance data = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			data.DataSource = Table(1, 5, 3, 8, 2, 4, 6, 7);
			data.DataBind();
			ChartCore core = new ChartCore(component);
			core.ChartType = ChartType.LineChart;
			core.SetSize(400, 300);
			BoxAnnotation note = new BoxAnnotation();
			note.Text = "peak";
			// Row 0, column 3 is the value 8 in the table above.
			note.Location.PlacementType = LocationType.RowColumn;
			note.Location.Row = 0;
			note.Location.Column = 3;
			core.Annotations.Add(note);
			core.DrawChart();

			DataPoint point = Lines(core, 0)[0].points[3];
			// The annotation box is the last box in the scene; its centre must land within one
			// pixel of the data point.
			Box box = core.SceneGraph.OfType<Box>().Last();
			Assert.Equal(point.point, new Point(box.rect.Left + box.rect.Width / 2, box.rect.Top + box.rect.Height / 2), new PointTolerance());
		}

		private class PointTolerance : IEqualityComparer<Point>
		{
			public bool Equals(Point a, Point b) { return Math.Abs(a.X - b.X) <= 1 && Math.Abs(a.Y - b.Y) <= 1; }
			/// <summary>
			/// Every point hashes to 0 so points equal within tolerance also hash alike, which the
			/// comparer contract requires.
			/// </summary>
			public int GetHashCode(Point p) { return 0; }
		}

		[Fact]
		public void CrossHairDrawsTwoLinesThroughItsPoint()
		{
			CrossHair crossHair = new CrossHair();
			// With bounds 200x100 and location (50,60), one line spans the full width at y 60 and
			// the other the full height at x 50.
			crossHair.SetBounds(0, 0, 200, 100);
			crossHair.Location = new Point(50, 60);
			SceneGraph scene = new SceneGraph();
			crossHair.FillSceneGraph(scene);

			Line[] lines = scene.OfType<Line>().ToArray();
			Assert.Equal(2, lines.Length);
			Assert.Contains(lines, l => l.p1 == new Point(0, 60) && l.p2 == new Point(200, 60));
			Assert.Contains(lines, l => l.p1 == new Point(50, 0) && l.p2 == new Point(50, 100));
		}
	}
}
