/*
 * Drives the gauge control through its public model and checks what it draws. Needle angles are
 * read back from the scene graph a marker fills, and segment names come from the polygons a
 * digital gauge emits. Colours come from pixels of a bitmap the whole control draws into. Events
 * are logged in order while a marker's value is stepped across range bounds. AddRadialGauge builds
 * the single-scale, single-needle setup that three of the tests start from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;
using Xunit;

namespace Tests
{
	public class GaugeControlTests
	{
		/// <summary>
		/// An empty Form subclass declared in this test assembly; the watermark test parents the
		/// control to it.
		/// </summary>
		private class HostForm : Form
		{
		}

		/// <summary>A radial gauge on the control with one scale (0 to 100 from 135 to 405 degrees) and a needle.</summary>
		private static RadialGaugeScale AddRadialGauge(UltraGauge control, out NeedleMarker needle)
		{
			RadialGaugeScale scale = new RadialGaugeScale();
			control.Gauges.AddRadialGauge().Scales.Add(scale);
			needle = new NeedleMarker { EndExtent = 90 };
			scale.Markers.Add(needle);
			return scale;
		}

		/// <summary>
		/// Fills a 200 by 200 scene, requires exactly one polygon from the needle and takes its
		/// second point as the tip. Atan2 of the tip against the centre (100, 100) gives screen
		/// degrees, which run clockwise because y grows downward. Adding 360 and taking the
		/// remainder maps the angle into 0 to 360, and rounding to three places absorbs float
		/// noise.
		/// </summary>
		private static double NeedleAngle(NeedleMarker needle)
		{
			PrimitiveCollection scene = new PrimitiveCollection();
			needle.FillSceneGraph(scene, new Rectangle(0, 0, 200, 200));
			PointF tip = ((Polygon)Assert.Single(scene)).Points[1];
			return Math.Round((Math.Atan2(tip.Y - 100, tip.X - 100) * 180 / Math.PI + 360) % 360, 3);
		}

		[Fact]
		public void NeedlePointsAtTheAngleOfTheValueItShows()
		{
			using (UltraGauge control = new UltraGauge())
			{
				NeedleMarker needle;
				AddRadialGauge(control, out needle);
				needle.Value = 25;
				// 25 % of the 270-degree sweep, added to 135: 135 + 67.5 = 202.5.
				Assert.Equal(202.5, NeedleAngle(needle));
				needle.Value = 150;
				// 150 is held at the maximum of 100, which is 405 degrees and wraps to 45.
				Assert.Equal(45, NeedleAngle(needle));
				needle.Precision = 10;
				needle.Value = 37;
				// With precision 10, 37 is shown as 40: 135 + 0.4 * 270 = 243.
				Assert.Equal(243, NeedleAngle(needle));

				needle.Response.Enabled = true;
				needle.Value = 0;
				needle.Value = 100;
				// With response on, the drawn needle stays at value 0, or 135 degrees, right after
				// the change to 100.
				Assert.Equal(135, NeedleAngle(needle));
			}
		}

		[Fact]
		public void MarkerValueRaisesValueChangedAndRangeEnterLeaveAtInclusiveBounds()
		{
			using (UltraGauge control = new UltraGauge())
			{
				List<string> log = new List<string>();
				control.MarkerValueChanged += (s, e) => log.Add("changed " + e.Marker.Value);
				control.RangeEnter += (s, e) => log.Add("enter " + e.Range.Key);
				control.RangeLeave += (s, e) => log.Add("leave " + e.Range.Key);
				NeedleMarker needle;
				RadialGaugeScale scale = AddRadialGauge(control, out needle);
				scale.Ranges.Add(new ScaleRange { Key = "low", StartValue = 0, EndValue = 30 });
				// The high range's bounds are given in reverse order; the expected log shows that
				// it still covers 70 to 100.
				scale.Ranges.Add(new ScaleRange { Key = "high", StartValue = 100.0, EndValue = 70.0 });

				// The steps hit each bound. 30 keeps the needle in low and 31 leaves it; 70 enters
				// high; the repeated 100 raises nothing; 50 leaves high. Each value change is
				// logged before the enter or leave it causes.
				foreach (double value in new[] { 10, 30, 31, 70, 100, 100, 50 })
					needle.Value = value;

				Assert.Equal(new[]
				{
					"changed 10", "enter low", "changed 30", "changed 31", "leave low",
					"changed 70", "enter high", "changed 100", "changed 50", "leave high"
				}, log);
			}
		}

		[Theory]
		[InlineData("0123456789", 10, "abcdef|bc|abdeg|abcdg|bcfg|acdfg|acdefg|abc|abcdefg|abcdfg")]
		[InlineData("-7", 3, "|g|abc")]
		[InlineData("12345", 3, "abcdg|bcfg|acdfg")]
		public void DigitalGaugeLightsTheSegmentsOfItsTextRightAligned(string text, int digits, string expected)
		{
			using (UltraGauge control = new UltraGauge())
			{
				SegmentedDigitalGauge gauge = control.Gauges.AddSegmentedDigitalGauge();
				gauge.Text = text;
				gauge.Digits = digits;
				gauge.DigitSpacing = 10;
				PrimitiveCollection scene = new PrimitiveCollection();
				// The width leaves a 10-pixel margin plus one 100-pixel cell per digit; the
				// classification below assumes each digit fills 90 by 180 pixels from a 10-pixel
				// offset within its cell.
				gauge.FillSceneGraph(scene, new Rectangle(0, 0, 100 * digits + 10, 200));

				string[] lit = new string[digits];
				foreach (Polygon segment in scene)
				{
					float left = segment.Points.Min(p => p.X), right = segment.Points.Max(p => p.X);
					float top = segment.Points.Min(p => p.Y), bottom = segment.Points.Max(p => p.Y);
					// The cell comes from the segment's left edge; for example, a left edge at 215
					// falls in cell 2.
					int cell = (int)(left - 10) / 100;
					double x = ((left + right) / 2 - 10 - 100 * cell) / 90, y = ((top + bottom) / 2 - 10) / 180;
					// Horizontal segments are named by height (a at the top, g in the middle, d at
					// the bottom). Vertical ones are named by side and half (b and c on the right,
					// f and e on the left), following the usual seven-segment letters.
					char name = right - left > bottom - top
						? (y < 0.33 ? 'a' : y > 0.67 ? 'd' : 'g')
						: (x > 0.5 ? (y < 0.5 ? 'b' : 'c') : (y < 0.5 ? 'f' : 'e'));
					// Letters are sorted so each cell's string does not depend on the order of the
					// polygons.
					lit[cell] = string.Concat((lit[cell] + name).OrderBy(c => c));
				}
				// Cells with no lit segment join as empty, so "-7" over three digits reads
				// "|g|abc": a blank, the minus as g, then 7. Text longer than the digit count
				// keeps its last characters, as "12345" shows 3, 4 and 5.
				Assert.Equal(expected, string.Join("|", lit));
			}
		}

		[Fact]
		public void DrawingPutsTheRangeColourWhereTheRangeIs()
		{
			using (UltraGauge control = new UltraGauge { Size = new Size(200, 200) })
			using (Bitmap bitmap = new Bitmap(200, 200))
			{
				NeedleMarker needle;
				RadialGaugeScale scale = AddRadialGauge(control, out needle);
				// The red band spans values 75 to 100 between 50 % and 90 % of the radius, so a
				// point at 65 % lies inside it.
				scale.Ranges.Add(new ScaleRange { StartValue = 75, EndValue = 100, InnerExtent = 50, OuterExtent = 90, BrushElement = new SolidFillBrushElement(Color.Red) });
				control.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 200));

				// 87.5 lies at 135 + 0.875 * 270 degrees, 50 straight up; both 65 % of the radius out.
				double angle = (135 + 0.875 * 270) * Math.PI / 180;
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel((int)(100 + 65 * Math.Cos(angle)), (int)(100 + 65 * Math.Sin(angle))).ToArgb());
				Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(100, 35).ToArgb());
			}
		}

		[Fact]
		public void TrialWatermarkIsDueOnAnUnsignedHost()
		{
			using (HostForm form = new HostForm())
			using (UltraGauge control = new UltraGauge { Parent = form, Size = new Size(200, 200) })
			using (Bitmap bitmap = new Bitmap(200, 200))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// A true result is taken to mean the watermark is due for this host.
				Assert.True(WatermarkUtils.DrawWatermark(graphics, false, control));
			}
		}
	}
}
