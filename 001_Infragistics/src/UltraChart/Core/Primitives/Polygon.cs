/*
 * Builds the closed outline of an area through its data points. The outline is a straight-edged
 * polygon, or a closed spline when splineTension is above 0. With flatBottom, it is a spline top
 * closed by straight lines.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A closed shape through data points, a spline when splineTension is above 0; flatBottom joins the last two straight.
	/// </summary>
	public class Polygon : Primitive
	{
		public float splineTension;
		public bool flatBottom;
		private DataPoint[] dataPoints;

		public Polygon(DataPoint[] points)
		{
			this.dataPoints = points;
		}

		public DataPoint[] DataPoints
		{
			get { return this.dataPoints; }
		}

		public Point[] Points
		{
			get { return this.dataPoints == null ? null : ToPoints(this.dataPoints); }
		}

		internal static Point[] ToPoints(DataPoint[] points)
		{
			return Array.ConvertAll(points, p => p.point);
		}

		internal override GraphicsPath GetPath()
		{
			// Fewer than three points give no path.
			if (this.dataPoints == null || this.dataPoints.Length < 3)
				return null;

			Point[] pts = this.Points;
			GraphicsPath path = new GraphicsPath();
			if (this.splineTension <= 0)
				path.AddPolygon(pts);
			else if (!this.flatBottom || pts.Length < 5)
				path.AddClosedCurve(pts, this.splineTension);
			else
			{
				// The curve runs through all but the last two points, then straight lines go to
				// those two and the figure closes to the first. With 6 points the curve covers
				// points 0 to 3, and the lines run from 3 to 4, from 4 to 5, and from 5 back to 0.
				Point[] curve = new Point[pts.Length - 2];
				Array.Copy(pts, curve, curve.Length);
				path.AddCurve(curve, this.splineTension);
				path.AddLines(new Point[] { curve[curve.Length - 1], pts[pts.Length - 2], pts[pts.Length - 1] });
				path.CloseFigure();
			}
			return path;
		}
	}
}
