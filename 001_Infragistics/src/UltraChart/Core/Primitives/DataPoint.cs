using System.Drawing;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A data value's place in the chart; lines, polygons and symbols are built from these.
	/// </summary>
	public class DataPoint : Primitive
	{
		public Point point;
		private bool empty;

		public DataPoint()
		{
		}

		public DataPoint(Point point)
		{
			this.point = point;
		}

		public DataPoint(int x, int y) : this(new Point(x, y))
		{
		}

		/// <summary>An empty point stands for a missing value and is not drawn.</summary>
		public bool Empty
		{
			get { return this.empty; }
			set { this.empty = value; }
		}
	}
}
