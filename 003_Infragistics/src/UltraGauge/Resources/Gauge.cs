using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base of every gauge: its place in the control, its background, and its drawing.
	/// </summary>
	public abstract class Gauge : GaugeCollectionObject
	{
		#region Private members

		private Rectangle _Bounds;
		private BrushElement _BrushElement;

		#endregion

		#region Constructor

		protected Gauge(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The gauge's rectangle in the control, in pixels; empty fills the control.
		/// </summary>
		public virtual Rectangle Bounds
		{
			get { return this._Bounds; }
			set
			{
				this._Bounds = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// The background fill; null draws none.
		/// </summary>
		public virtual BrushElement BrushElement
		{
			get { return this._BrushElement; }
			set
			{
				this._BrushElement = value;
				if (value != null)
					value.SetComponent(this.GaugeComponent);

				this.Invalidate();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds the gauge's primitives for the bounds to the scene.
		/// </summary>
		public abstract void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds);

		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			if (this._BrushElement != null)
				this._BrushElement.SetComponent(gaugeComponent);
		}

		/// <summary>
		/// Copies the key, bounds and a clone of the background to the gauge, and returns it.
		/// </summary>
		protected Gauge CopyTo(Gauge gauge)
		{
			gauge.Key = this.Key;
			gauge._Bounds = this._Bounds;
			if (this._BrushElement != null)
				gauge._BrushElement = this._BrushElement.OnClone() as BrushElement;

			return gauge;
		}

		/// <summary>
		/// A background rectangle filled with the gauge's brush.
		/// </summary>
		internal Polygon CreateRectangle(RectangleF bounds)
		{
			Polygon rectangle = new Polygon();
			rectangle.Element = this;
			rectangle.BrushElement = this.BrushElement;
			rectangle.Points.AddRange(new PointF[] { bounds.Location, new PointF(bounds.Right, bounds.Top), new PointF(bounds.Right, bounds.Bottom), new PointF(bounds.Left, bounds.Bottom) });
			return rectangle;
		}

		#endregion
	}
}
