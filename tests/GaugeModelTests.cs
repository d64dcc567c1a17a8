/*
 * Checks gauge model objects without drawing a control: a marker's response easing its shown value
 * over time, culture-independent value strings, percent-based annotation layout, cloning, key
 * lookup, serialization defaults and the licence attribute. The response test hooks a counting
 * host into the scale so it can see repaints stop once the value arrives. It pumps the message
 * loop itself so the response's timed updates can run.
 */
using System;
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
		/// <summary>A host that counts the repaints it is asked for.</summary>
		private class CountingComponent : IGaugeComponent
		{
			public int Invalidations;
			public void Invalidate() { this.Invalidations++; }
			/// <summary>
			/// Marker value notifications are ignored; only Invalidate is counted.
			/// </summary>
			public void OnMarkerValueChanged(MarkerEventArgs e) { }
		}

		[Theory]
		[InlineData(1.0, 50.0)]
		[InlineData(0.5, 25.0)]
		public void ResponseGlidesToTheValueTimesGainAndStopsThere(double gain, double arrival)
		{
			CountingComponent component = new CountingComponent();
			RadialGaugeScale scale = new RadialGaugeScale();
			// Setting the counter as the scale's component lets the test see Invalidate calls made
			// through the scale.
			scale.SetComponent(component);
			NeedleMarker marker = new NeedleMarker();
			scale.Markers.Add(marker);
			marker.Response.Enabled = true;
			marker.Response.StaticGain = gain;
			marker.Response.RefreshRate = TimeSpan.FromMilliseconds(20);
			marker.Response.ResponseTime = TimeSpan.FromMilliseconds(200);
			// Setting 0 and then 50 gives the response a step to ease across; it arrives at the
			// step times StaticGain, for example 50 * 0.5 = 25.
			marker.Value = 0.0;
			marker.Value = 50.0;

			bool glided = false;
			Stopwatch clock = Stopwatch.StartNew();
			// DoEvents lets timer ticks run on this thread. The loop ends on exact arrival or
			// after 5 seconds, and Equals compares against the boxed current value.
			while (!arrival.Equals(marker.Response.GetCurrentValue()) && clock.ElapsedMilliseconds < 5000)
			{
				Application.DoEvents();
				double current = (double)marker.Response.GetCurrentValue();
				// Records any value strictly between the start and the arrival value, which shows
				// intermediate steps rather than a jump.
				glided |= current > 0 && current < arrival;
			}
			Assert.True(glided, "passes through values on the way");
			Assert.Equal(arrival, marker.Response.GetCurrentValue());

			// After arrival, 200 ms of pumping must add no Invalidate calls, so updates stop once
			// the target is reached.
			int invalidations = component.Invalidations;
			for (clock.Restart(); clock.ElapsedMilliseconds < 200; )
				Application.DoEvents();
			Assert.Equal(invalidations, component.Invalidations);
		}

		[Fact]
		public void ValueStringsRoundTripInTheInvariantCulture()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// German culture writes decimals with a comma, so parsing "1.5" as 1.5 and writing it
			// back unchanged shows that the strings use the invariant culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				ScaleRange range = new ScaleRange();
				range.StartValueString = "1.5";
				Assert.Equal(1.5, range.StartValue);
				Assert.Equal("1.5", range.StartValueString);
				// An end value that was never set gives a null string.
				Assert.Null(range.EndValueString);

				NeedleMarker marker = new NeedleMarker();
				DateTime date = new DateTime(2017, 1, 2, 3, 4, 5, 678);
				marker.Value = date;
				// Writing the string back into the marker must restore the DateTime exactly,
				// milliseconds included.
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
			// In percent of the 200 by 100 render area: x is 10 % of 200 = 20, y is 20 % of 100 =
			// 20, width is 50 % of 200 = 100, and height is 0.
			annotation.Bounds = new Rectangle(10, 20, 50, 0);
			annotation.BrushElement = new SolidFillBrushElement();
			annotation.Label.FormatString = "Speed";

			PrimitiveCollection scene = new PrimitiveCollection();
			annotation.Render(scene, new Rectangle(0, 0, 200, 100));

			// The ellipse comes first, then its label, drawn into the same bounds; the ellipse
			// uses the annotation's own brush instance.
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
			// Brush and label are copied as new objects rather than shared with the source.
			Assert.NotSame(annotation.BrushElement, clone.BrushElement);
			Assert.NotSame(annotation.Label, clone.Label);
			Assert.Equal("x", clone.Label.FormatString);

			ScaleRangeCollection ranges = new RadialGaugeScale().Ranges;
			ScaleRange high = new ScaleRange { Key = "high" };
			ranges.Add(new ScaleRange { Key = "low" });
			ranges.Add(high);
			// FromKey returns the matching range, or null for an unknown key.
			Assert.Same(high, ranges.FromKey("high"));
			Assert.Null(ranges.FromKey("none"));
		}

		[Fact]
		public void ScaleLabelsPersistOnlyWhenChangedFromTheirDefaults()
		{
			ScaleLabelsAppearance labels = new ScaleLabelsAppearance();
			// Default values are not persisted; changing a single property makes the labels
			// persist.
			Assert.False(labels.ShouldSerialize());
			labels.EqualFontScaling = true;
			Assert.True(labels.ShouldSerialize());
		}

		[Fact]
		public void LicenceAttributeCannotBeBuiltByAnUnsignedAssembly()
		{
			// The constructor itself throws when called from this test assembly.
			Assert.Throws<NotSupportedException>(() => new UltraLicenseAttribute("UltraGauge"));
		}
	}
}
