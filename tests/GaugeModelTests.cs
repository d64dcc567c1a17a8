using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;
using Xunit;

namespace Tests
{
	public class GaugeModelTests
	{
		#region Test kinds (the concrete gauge kinds come later)

		private class TestRange : GaugeRange
		{
			public TestRange(object start, object end) : base(null) { this.StartValue = start; this.EndValue = end; }
			public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds) { }
			protected internal override GaugeCollectionObject OnClone() { return new TestRange(this.StartValue, this.EndValue); }
		}

		private class TestMarker : GaugeMarker
		{
			public GaugeScale Scale;
			public TestMarker() : base(null) { }
			public override GaugeScale GetScale() { return this.Scale; }
			public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds) { }
			protected internal override GaugeCollectionObject OnClone() { return new TestMarker(); }
		}

		private class TestRanges : GaugeRangeCollection
		{
			public TestRanges(IGaugeComponent component) : base(component) { }
			public int Add(GaugeRange range) { return this.AddItem(range); }
		}

		private class TestMarkers : GaugeMarkerCollection
		{
			public TestMarkers(IGaugeComponent component) : base(component) { }
			public int Add(GaugeMarker marker) { return this.AddItem(marker); }
		}

		/// <summary>A scale that sets itself on the ranges and markers added to it.</summary>
		private class TestScale : GaugeScale
		{
			public readonly TestRanges Ranges;
			public readonly TestMarkers Markers;

			public TestScale(IGaugeComponent component) : base(component)
			{
				this.Axis = new Axis();
				this.Ranges = new TestRanges(component);
				this.Ranges.ItemAdded += (s, e) => ((GaugeRange)e.Item).SetScale(this);
				this.Markers = new TestMarkers(component);
				this.Markers.ItemAdded += (s, e) => ((TestMarker)e.Item).Scale = this;
			}

			public override void FillSceneGraph(PrimitiveCollection sceneGraph, Rectangle gaugeBounds) { }
			public override GaugeRangeCollection GetRanges() { return this.Ranges; }
			public override GaugeScaleLabelsAppearance GetLabels() { return null; }
			public override GaugeScaleTickmarkAppearance GetMajorTickmarks() { return null; }
			public override GaugeScaleTickmarkAppearance GetMinorTickmarks() { return null; }
			protected internal override GaugeCollectionObject OnClone() { return null; }
		}

		private class TestLabels : GaugeScaleLabelsAppearance
		{
			public TestLabels() : base(null) { }
		}

		private class CountingComponent : IGaugeComponent
		{
			public int Invalidations;
			public void Invalidate() { this.Invalidations++; }
			public void OnMarkerValueChanged(MarkerEventArgs e) { }
		}

		#endregion

		[Fact]
		public void MarkerValueRaisesChangeAndRangeEnterLeaveAtInclusiveBounds()
		{
			using (UltraGauge gauge = new UltraGauge())
			{
				List<string> log = new List<string>();
				gauge.MarkerValueChanged += (s, e) => log.Add("changed " + e.Marker.Value);
				gauge.RangeEnter += (s, e) => log.Add("enter " + e.Range.Key);
				gauge.RangeLeave += (s, e) => log.Add("leave " + e.Range.Key);

				TestScale scale = new TestScale(gauge);
				scale.Ranges.Add(new TestRange(0, 30) { Key = "low" });
				scale.Ranges.Add(new TestRange(100.0, 70.0) { Key = "high" });
				TestMarker marker = new TestMarker();
				scale.Markers.Add(marker);

				foreach (double value in new[] { 10, 30, 31, 70, 100, 100, 50 })
					marker.Value = value;

				Assert.Equal(new[]
				{
					"changed 10", "enter low", "changed 30", "changed 31", "leave low",
					"changed 70", "enter high", "changed 100", "changed 50", "leave high"
				}, log);
			}
		}

		[Theory]
		[InlineData(1.0, 50.0)]
		[InlineData(0.5, 25.0)]
		public void ResponseGlidesToTheValueTimesGainAndStopsThere(double gain, double arrival)
		{
			CountingComponent component = new CountingComponent();
			TestScale scale = new TestScale(component);
			TestMarker marker = new TestMarker();
			scale.Markers.Add(marker);
			marker.Response.Enabled = true;
			marker.Response.StaticGain = gain;
			marker.Response.RefreshRate = TimeSpan.FromMilliseconds(20);
			marker.Response.ResponseTime = TimeSpan.FromMilliseconds(200);
			marker.Value = 0.0;
			marker.Value = 50.0;

			bool glided = false;
			Stopwatch clock = Stopwatch.StartNew();
			while (!arrival.Equals(marker.Response.GetCurrentValue()) && clock.ElapsedMilliseconds < 5000)
			{
				Application.DoEvents();
				double current = (double)marker.Response.GetCurrentValue();
				glided |= current > 0 && current < arrival;
			}
			Assert.True(glided, "passes through values on the way");
			Assert.Equal(arrival, marker.Response.GetCurrentValue());

			int invalidations = component.Invalidations;
			for (clock.Restart(); clock.ElapsedMilliseconds < 200; )
				Application.DoEvents();
			Assert.Equal(invalidations, component.Invalidations);
		}

		[Fact]
		public void ValueStringsRoundTripInTheInvariantCulture()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				TestRange range = new TestRange(null, null);
				range.StartValueString = "1.5";
				Assert.Equal(1.5, range.StartValue);
				Assert.Equal("1.5", range.StartValueString);
				Assert.Null(range.EndValueString);

				TestMarker marker = new TestMarker();
				DateTime date = new DateTime(2017, 1, 2, 3, 4, 5, 678);
				marker.Value = date;
				marker.ValueString = marker.ValueString;
				Assert.Equal(date, marker.Value);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void EllipseAnnotationRendersEllipseAndLabelInPercentBounds()
		{
			EllipseAnnotation annotation = new EllipseAnnotation();
			annotation.BoundsMeasure = Measure.Percent;
			annotation.Bounds = new Rectangle(10, 20, 50, 0);
			annotation.BrushElement = new SolidFillBrushElement();
			annotation.Label.FormatString = "Speed";

			PrimitiveCollection scene = new PrimitiveCollection();
			annotation.Render(scene, new Rectangle(0, 0, 200, 100));

			Assert.Equal(2, scene.Count);
			Ellipse ellipse = Assert.IsType<Ellipse>(scene[0]);
			Text text = Assert.IsType<Text>(scene[1]);
			Assert.Equal(new Rectangle(20, 20, 100, ellipse.Bounds.Height), ellipse.Bounds);
			Assert.True(ellipse.Bounds.Height > 0, "a zero height falls back to the text's height");
			Assert.Same(annotation.BrushElement, ellipse.BrushElement);
			Assert.Equal("Speed", text.TextString);
			Assert.Equal(ellipse.Bounds, text.Bounds);
		}

		[Fact]
		public void CloneCopiesKeyedItemAndFromKeyFindsIt()
		{
			EllipseAnnotation annotation = new EllipseAnnotation { Key = "note", Bounds = new Rectangle(1, 2, 3, 4) };
			annotation.BrushElement = new SolidFillBrushElement();
			annotation.Label.FormatString = "x";

			EllipseAnnotation clone = (EllipseAnnotation)((ICloneable)annotation).Clone();
			Assert.Equal("note", clone.Key);
			Assert.Equal(annotation.Bounds, clone.Bounds);
			Assert.IsType<SolidFillBrushElement>(clone.BrushElement);
			Assert.NotSame(annotation.BrushElement, clone.BrushElement);
			Assert.NotSame(annotation.Label, clone.Label);
			Assert.Equal("x", clone.Label.FormatString);

			TestRanges ranges = new TestRanges(null);
			TestRange high = new TestRange(70, 100) { Key = "high" };
			ranges.Add(new TestRange(0, 30) { Key = "low" });
			ranges.Add(high);
			Assert.Same(high, ranges.FromKey("high"));
			Assert.Null(ranges.FromKey("none"));
		}

		[Fact]
		public void ScaleLabelsPersistOnlyWhenChangedFromTheirDefaults()
		{
			TestLabels labels = new TestLabels();
			Assert.False(labels.ShouldSerialize());
			labels.EqualFontScaling = true;
			Assert.True(labels.ShouldSerialize());
		}

		[Fact]
		public void LicenceAttributeCannotBeBuiltByAnUnsignedAssembly()
		{
			Assert.Throws<NotSupportedException>(() => new UltraLicenseAttribute("UltraGauge"));
		}
	}
}
