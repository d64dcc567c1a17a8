/*
 * A fill of one colour: CreateBrush makes a new SolidBrush of that colour on every call and does
 * not use the bounds. Setting the colour repaints the host.
 */
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A fill of one colour.
	/// </summary>
	public class SolidFillBrushElement : BrushElement
	{
		#region Private members

		private Color _Color = Color.Black;

		#endregion

		#region Constructors

		public SolidFillBrushElement()
			: base(null)
		{
		}

		/// <summary>
		/// The colour is stored directly, without an Invalidate.
		/// </summary>
		public SolidFillBrushElement(Color color)
			: base(null)
		{
			this._Color = color;
		}

		#endregion

		#region Properties

		public virtual Color Color
		{
			get { return this._Color; }
			set
			{
				this._Color = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Methods

		public override Brush CreateBrush(RectangleF bounds)
		{
			return new SolidBrush(this.Color);
		}

		protected internal override GaugeCollectionObject OnClone()
		{
			// Only the colour and the key are copied.
			SolidFillBrushElement brush = new SolidFillBrushElement(this.Color);
			brush.Key = this.Key;
			return brush;
		}

		#endregion
	}
}
