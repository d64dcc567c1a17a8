using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Angle and shape arithmetic in pixels (y downward, angles clockwise).
	/// </summary>
	public static class Geometry
	{
		public static double DegreeToRadian(double degrees)
		{
			return degrees * Math.PI / 180;
		}

		/// <summary>The point at the radius and angle (radians) from the centre.</summary>
		public static Point AngularToCartesian(Point center, double radius, double angle)
		{
			return new Point((int)Math.Round(center.X + radius * Math.Cos(angle)), (int)Math.Round(center.Y + radius * Math.Sin(angle)));
		}

		/// <summary>
		/// A rectangle with rounded corners and, for a tip outside it, a tail from the side that faces the tip.
		/// </summary>
		internal static GraphicsPath RoundRectangle(Rectangle r, int radius, Point? tip)
		{
			int d = Math.Min(2 * Math.Max(radius, 0), Math.Min(r.Width, r.Height));
			int side = -1;
			if (tip.HasValue)
			{
				Point t = tip.Value;
				side = t.Y < r.Top ? 0 : t.X > r.Right ? 1 : t.Y > r.Bottom ? 2 : t.X < r.Left ? 3 : -1;
			}
			GraphicsPath path = new GraphicsPath();
			if (d == 0 && side < 0)
			{
				path.AddRectangle(r);
				return path;
			}
			Point[] corners = { new Point(r.Left, r.Top), new Point(r.Right, r.Top), new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom) };
			for (int i = 0; i < 4; i++)
			{
				Point c = corners[i];
				if (d > 0)
					path.AddArc(i == 1 || i == 2 ? c.X - d : c.X, i >= 2 ? c.Y - d : c.Y, d, d, 180 + 90 * i, 90);
				else
					path.AddLine(c, c);

				if (i == side)
				{
					Point next = corners[(i + 1) % 4];
					Point dir = new Point(Math.Sign(next.X - c.X), Math.Sign(next.Y - c.Y));
					int half = Math.Max(1, Math.Min(8, (Math.Abs(next.X - c.X) + Math.Abs(next.Y - c.Y)) / 6));
					Point mid = new Point((c.X + next.X) / 2, (c.Y + next.Y) / 2);
					path.AddLine(new Point(mid.X - half * dir.X, mid.Y - half * dir.Y), tip.Value);
					path.AddLine(tip.Value, new Point(mid.X + half * dir.X, mid.Y + half * dir.Y));
				}
			}
			path.CloseFigure();
			return path;
		}
	}
}
