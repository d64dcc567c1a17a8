using System;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A digital gauge that shows its Text right-aligned in Digits seven-segment cells, lit with the FontBrushElement.
	/// </summary>
	public class SegmentedDigitalGauge : DigitalGauge
	{
		#region Private members

		/// <summary>
		/// The lit segments of 0 to 9, bits 0 to 6 for a (top), b (top right), c, d (bottom), e, f (top left) and g (middle).
		/// </summary>
		private static readonly int[] DigitSegments = { 0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07, 0x7F, 0x6F };
		private const int MinusSegments = 0x40;

		#endregion

		#region Constructor

		public SegmentedDigitalGauge()
			: base(null)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds the background and the lit segments; a text longer than Digits shows its last characters, others show blank.
		/// </summary>
		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			if (this.BrushElement != null)
				scene.Add(this.CreateRectangle(gaugeBounds));

			int digits = this.Digits;
			float spacing = (float)this.DigitSpacing;
			float width = (gaugeBounds.Width - spacing * (digits + 1)) / digits;
			float height = gaugeBounds.Height - 2 * spacing;
			if (digits <= 0 || width <= 0 || height <= 0)
				return;

			string text = this.Text ?? string.Empty;
			text = text.Length > digits ? text.Substring(text.Length - digits) : text.PadLeft(digits);
			float thickness = Math.Min(width, height / 2) / 5;
			for (int i = 0; i < digits; i++)
			{
				char c = text[i];
				int segments = c >= '0' && c <= '9' ? DigitSegments[c - '0'] : c == '-' ? MinusSegments : 0;
				float left = gaugeBounds.X + spacing + i * (width + spacing) + thickness / 2;
				float right = left + width - thickness;
				float top = gaugeBounds.Y + spacing + thickness / 2;
				float bottom = top + height - thickness;
				float middle = (top + bottom) / 2;
				PointF[] ends =
				{
					new PointF(left, top), new PointF(right, top),
					new PointF(right, top), new PointF(right, middle),
					new PointF(right, middle), new PointF(right, bottom),
					new PointF(left, bottom), new PointF(right, bottom),
					new PointF(left, middle), new PointF(left, bottom),
					new PointF(left, top), new PointF(left, middle),
					new PointF(left, middle), new PointF(right, middle)
				};
				for (int segment = 0; segment < 7; segment++)
				{
					if ((segments & (1 << segment)) != 0)
						scene.Add(this.CreateSegment(ends[2 * segment], ends[2 * segment + 1], thickness));
				}
			}
		}

		/// <summary>
		/// A segment between two ends: a hexagon as wide as the thickness, pointed at both ends and kept clear of its neighbours.
		/// </summary>
		private Polygon CreateSegment(PointF from, PointF to, float thickness)
		{
			float length = (float)Math.Sqrt((to.X - from.X) * (to.X - from.X) + (to.Y - from.Y) * (to.Y - from.Y));
			float dx = (to.X - from.X) / length;
			float dy = (to.Y - from.Y) / length;
			float half = thickness / 2;
			from = new PointF(from.X + dx * thickness / 4, from.Y + dy * thickness / 4);
			to = new PointF(to.X - dx * thickness / 4, to.Y - dy * thickness / 4);
			Polygon segment = new Polygon();
			segment.Element = this;
			segment.BrushElement = this.FontBrushElement;
			segment.Points.AddRange(new PointF[]
			{
				from,
				new PointF(from.X + (dx - dy) * half, from.Y + (dy + dx) * half),
				new PointF(to.X - (dx + dy) * half, to.Y - (dy - dx) * half),
				to,
				new PointF(to.X - (dx - dy) * half, to.Y - (dy + dx) * half),
				new PointF(from.X + (dx + dy) * half, from.Y + (dy - dx) * half)
			});
			return segment;
		}

		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			if (this.FontBrushElement != null)
				this.FontBrushElement.SetComponent(gaugeComponent);
		}

		protected internal override GaugeCollectionObject OnClone()
		{
			SegmentedDigitalGauge gauge = new SegmentedDigitalGauge();
			this.CopyTo(gauge);
			gauge.Text = this.Text;
			gauge.Digits = this.Digits;
			gauge.DigitSpacing = this.DigitSpacing;
			if (this.FontBrushElement != null)
				gauge.FontBrushElement = (BrushElement)this.FontBrushElement.OnClone();

			return gauge;
		}

		#endregion
	}
}
