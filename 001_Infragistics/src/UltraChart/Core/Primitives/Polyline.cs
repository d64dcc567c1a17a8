using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// An open line through data points, as a spline when splineTension is above 0.
	/// </summary>
	public class Polyline : Primitive
	{
		public DataPoint[] points;
		public float splineTension;
		private bool highLightLine;

		public Polyline(DataPoint[] points)
		{
			this.points = points;
		}

		/// <summary>Whether the line is drawn as the highlighted one.</summary>
		public bool HighLightLine
		{
			get { return this.highLightLine; }
			set { this.highLightLine = value; }
		}

		internal override GraphicsPath GetPath()
		{
			if (this.points == null || this.points.Length < 2)
				return null;

			Point[] pts = Polygon.ToPoints(this.points);
			GraphicsPath path = new GraphicsPath();
			if (this.splineTension > 0 && pts.Length > 2)
				path.AddCurve(pts, this.splineTension);
			else
				path.AddLines(pts);
			return path;
		}

		internal override bool Filled
		{
			get { return false; }
		}
	}
}
