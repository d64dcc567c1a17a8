using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The chart's mouse tool: finds the data primitive under the mouse in the chart's scene and remembers the one it was last over.
	/// </summary>
	public class DefaultTool
	{
		/// <summary>How far, in pixels, the mouse may be from a data point and still be over it.</summary>
		private const int PointRadius = 4;

		/// <summary>The primitive the mouse was last over, or null.</summary>
		public Primitive oldPrimitive;
		private readonly ChartCore core;

		public DefaultTool(ChartCore core)
		{
			this.core = core;
		}

		/// <summary>
		/// The topmost hit-testable primitive at the point; the data points of a line, point set or polygon come before the shape itself.
		/// </summary>
		public Primitive HitTest(Point point)
		{
			SceneGraph scene = this.core.SceneGraph;
			for (int i = scene.Count - 1; i >= 0; i--)
			{
				Primitive primitive = scene[i] as Primitive;
				if (primitive == null || !primitive.Visible)
					continue;

				DataPoint[] points = primitive is Polyline ? ((Polyline)primitive).points
					: primitive is PointSet ? ((PointSet)primitive).points
					: primitive is Polygon ? ((Polygon)primitive).DataPoints
					: primitive is DataPoint ? new DataPoint[] { (DataPoint)primitive } : null;
				if (points != null)
				{
					foreach (DataPoint dp in points)
					{
						if (dp != null && !dp.Empty && (dp.Caps & PrimitiveCaps.HitTest) != 0
							&& Math.Abs(dp.point.X - point.X) <= PointRadius && Math.Abs(dp.point.Y - point.Y) <= PointRadius)
							return dp;
					}
				}

				if ((primitive.Caps & PrimitiveCaps.HitTest) == 0)
					continue;
				using (GraphicsPath path = primitive.GetPath())
				using (Pen pen = new Pen(Color.Black, 2 * PointRadius))
				{
					if (path != null && (primitive.Filled ? path.IsVisible(point) : path.IsOutlineVisible(point, pen)))
						return primitive;
				}
			}
			return null;
		}
	}
}
