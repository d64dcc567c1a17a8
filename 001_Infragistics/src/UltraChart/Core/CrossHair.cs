/*
 * Draws a gray cross-hair into a scene graph; SetBounds and Location must be set before
 * FillSceneGraph, which adds nothing when the point lies outside the bounds. On a polar chart it
 * adds a circle about Center through the point and a line from Center to the point, and skips both
 * when the point is farther out than Radius. Other chart types get one horizontal line across the
 * full width and one vertical line across the full height, both through the point.
 */
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Two lines across the chart through a point; on a polar chart a circle about Center and a radius to the point.
	/// </summary>
	public class CrossHair
	{
		private Rectangle bounds;
		private Point point;
		private ChartType chartType;
		private Point center;
		private int radius;

		public ChartType ChartType
		{
			get { return this.chartType; }
			set { this.chartType = value; }
		}

		/// <summary>The point the lines cross at.</summary>
		public Point Location
		{
			get { return this.point; }
			set { this.point = value; }
		}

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

		public void SetBounds(int x, int y, int width, int height)
		{
			this.bounds = new Rectangle(x, y, width, height);
		}

		public void FillSceneGraph(SceneGraph scene)
		{
			// A point on the right or bottom edge counts as outside, since Rectangle.Contains
			// leaves those edges out.
			if (!this.bounds.Contains(this.point))
				return;

			PaintElement pe = new PaintElement(Color.Transparent);
			pe.Stroke = Color.Gray;
			if (this.chartType == ChartType.PolarChart)
			{
				int dx = this.point.X - this.center.X, dy = this.point.Y - this.center.Y;
				// The distance is truncated to whole pixels: dx 3 and dy 4 give r 5, so with
				// Radius 4 nothing is drawn.
				int r = (int)System.Math.Sqrt(dx * dx + dy * dy);
				if (r > this.radius)
					return;
				Ellipse circle = new Ellipse();
				circle.p1 = new Point(this.center.X - r, this.center.Y - r);
				// p1 is the top-left of the circle's square and p2 is set to the diameter both
				// ways: r 5 gives (10, 10).
				circle.p2 = new Point(2 * r, 2 * r);
				circle.PE = pe;
				scene.Add(circle);
				this.AddLine(scene, this.center, this.point, pe);
				return;
			}
			this.AddLine(scene, new Point(this.bounds.Left, this.point.Y), new Point(this.bounds.Right, this.point.Y), pe);
			this.AddLine(scene, new Point(this.point.X, this.bounds.Top), new Point(this.point.X, this.bounds.Bottom), pe);
		}

		private void AddLine(SceneGraph scene, Point p1, Point p2, PaintElement pe)
		{
			Line line = new Line();
			line.p1 = p1;
			line.p2 = p2;
			line.PE = pe;
			scene.Add(line);
		}
	}
}
