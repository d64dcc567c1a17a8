using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A shape that a gauge object adds to the scene for the renderer to draw.
	/// </summary>
	public abstract class Primitive
	{
		private object _Element;
		private BrushElement _BrushElement;
		private Rectangle _Bounds;

		/// <summary>
		/// The gauge object that added the primitive.
		/// </summary>
		public object Element
		{
			get { return this._Element; }
			set { this._Element = value; }
		}

		public BrushElement BrushElement
		{
			get { return this._BrushElement; }
			set { this._BrushElement = value; }
		}

		public Rectangle Bounds
		{
			get { return this._Bounds; }
			set { this._Bounds = value; }
		}
	}
}
