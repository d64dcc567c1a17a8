using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A rectangle, its corners rounded by Roundness, turned by RotationAngle degrees about its centre.
	/// </summary>
	public class Box : Primitive
	{
		public Rectangle rect;
		private int roundness;
		private int rotationAngle;

		public Box(Rectangle rect)
		{
			this.rect = rect;
		}

		/// <summary>The radius of the rounded corners in pixels.</summary>
		public int Roundness
		{
			get { return this.roundness; }
			set { this.roundness = value; }
		}

		public int RotationAngle
		{
			get { return this.rotationAngle; }
			set { this.rotationAngle = value; }
		}

		/// <summary>The four corners, clockwise from the top left.</summary>
		public Point[] GetHull()
		{
			Point[] hull =
			{
				new Point(this.rect.Left, this.rect.Top), new Point(this.rect.Right, this.rect.Top),
				new Point(this.rect.Right, this.rect.Bottom), new Point(this.rect.Left, this.rect.Bottom)
			};
			using (Matrix matrix = this.GetRotation())
				matrix.TransformPoints(hull);
			return hull;
		}

		internal override GraphicsPath GetPath()
		{
			GraphicsPath path = Geometry.RoundRectangle(this.rect, this.roundness, null);
			using (Matrix matrix = this.GetRotation())
				path.Transform(matrix);
			return path;
		}

		private Matrix GetRotation()
		{
			Matrix matrix = new Matrix();
			matrix.RotateAt(this.rotationAngle, new PointF(this.rect.X + this.rect.Width / 2f, this.rect.Y + this.rect.Height / 2f));
			return matrix;
		}
	}
}
