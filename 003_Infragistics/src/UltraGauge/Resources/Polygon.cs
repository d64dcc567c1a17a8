using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A closed shape through its points, filled and outlined; two points draw a line.
	/// </summary>
	public class Polygon : Primitive
	{
		private List<PointF> _Points = new List<PointF>();
		private StrokeElement _StrokeElement;

		public List<PointF> Points
		{
			get { return this._Points; }
		}

		public StrokeElement StrokeElement
		{
			get { return this._StrokeElement; }
			set { this._StrokeElement = value; }
		}
	}
}
