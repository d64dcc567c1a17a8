/*
 * A stroke between two points, only outlined because Filled is false.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A straight line from p1 to p2.
	/// </summary>
	public class Line : Primitive
	{
		public Point p1;
		public Point p2;

		public Point MidPoint
		{
			// Integer division truncates, so p1 (0,0) and p2 (3,5) give (1,2).
			get { return new Point((this.p1.X + this.p2.X) / 2, (this.p1.Y + this.p2.Y) / 2); }
		}

		internal override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddLine(this.p1, this.p2);
			return path;
		}

		internal override bool Filled
		{
			get { return false; }
		}
	}
}
