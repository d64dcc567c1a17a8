/*
 * Describes a pie slice by its centre, radius, start angle and sweep in degrees. It gives both the
 * exact pie path and a polygon hull that approximates it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A pie slice from startAngle sweeping angleSweep degrees clockwise.
	/// </summary>
	public class Wedge : Primitive
	{
		public float startAngle;
		public float angleSweep;
		private Point center;
		private int radius;

		public Point Center
		{
			get { return this.center; }
			set { this.center = value; }
		}

		public int Radius
		{
			get { return this.radius; }
			set { this.radius = value; }
		}

		/// <summary>The centre and points along the arc every 10 degrees or less.</summary>
		public Point[] GetHull()
		{
			// Takes one step per 10 degrees of sweep, rounded up, with at least one step. A 25
			// degree sweep gives 3 steps of about 8.3 degrees, so the hull is the centre plus 4
			// arc points.
			int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(this.angleSweep) / 10));
			Point[] hull = new Point[steps + 2];
			hull[0] = this.center;
			for (int i = 0; i <= steps; i++)
				hull[i + 1] = Geometry.AngularToCartesian(this.center, this.radius, Geometry.DegreeToRadian(this.startAngle + this.angleSweep * i / steps));
			return hull;
		}

		internal override GraphicsPath GetPath()
		{
			// A radius at or below 0, or a sweep of 0, yields no path.
			if (this.radius <= 0 || this.angleSweep == 0)
				return null;

			GraphicsPath path = new GraphicsPath();
			// The pie is drawn in the square of side 2 * radius centred on Center.
			path.AddPie(this.center.X - this.radius, this.center.Y - this.radius, 2 * this.radius, 2 * this.radius, this.startAngle, this.angleSweep);
			return path;
		}
	}
}
