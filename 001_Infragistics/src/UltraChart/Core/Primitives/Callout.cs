/*
 * Describes a speech bubble: a rectangle with corners rounded by CornerRadius and a tail whose
 * point sits at Origin.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A speech bubble whose tail points at Origin.
	/// </summary>
	public class Callout : Primitive
	{
		private Point origin;
		private Rectangle bubbleRectangle;
		private int cornerRadius;

		public Point Origin
		{
			get { return this.origin; }
			set { this.origin = value; }
		}

		public Rectangle BubbleRectangle
		{
			get { return this.bubbleRectangle; }
			set { this.bubbleRectangle = value; }
		}

		public int CornerRadius
		{
			get { return this.cornerRadius; }
			set { this.cornerRadius = value; }
		}

		/// <summary>
		/// Reads and writes the lineStyle field inherited from Primitive.
		/// </summary>
		public LineStyle LineStyle
		{
			get { return this.lineStyle; }
			set { this.lineStyle = value; }
		}

		internal override GraphicsPath GetPath()
		{
			// RoundRectangle draws the tail only when Origin lies outside the bubble. It comes
			// from the side facing Origin, checked top, right, bottom, then left.
			return Geometry.RoundRectangle(this.bubbleRectangle, this.cornerRadius, this.origin);
		}
	}
}
