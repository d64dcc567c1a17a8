using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// An ellipse in the rectangle at p1 whose width and height are p2.
	/// </summary>
	public class Ellipse : Primitive
	{
		public Point p1;
		public Point p2;

		internal override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(this.p1.X, this.p1.Y, this.p2.X, this.p2.Y);
			return path;
		}
	}
}
