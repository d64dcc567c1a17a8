/*
 * Outline colour and thickness; setters repaint the host. Clone copies both values and keeps the
 * same host, and ShouldSerialize is true only when either value differs from its default.
 */
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The outline settings of a gauge object; an empty colour or no thickness draws no outline.
	/// </summary>
	public class StrokeElement : GaugeAppearanceObject
	{
		#region Private members

		/// <summary>
		/// The default is Color.Empty, which ShouldSerialize treats as unset.
		/// </summary>
		private Color _Color;
		private float _Thickness = 1;

		#endregion

		#region Constructor

		public StrokeElement(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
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

		public virtual float Thickness
		{
			get { return this._Thickness; }
			set
			{
				this._Thickness = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Methods

		public virtual StrokeElement Clone()
		{
			// The clone is tied to the same host as this stroke.
			StrokeElement stroke = new StrokeElement(this.GaugeComponent);
			stroke._Color = this._Color;
			stroke._Thickness = this._Thickness;
			return stroke;
		}

		internal override bool ShouldSerialize()
		{
			// The defaults are an empty colour and a thickness of 1.
			return !this._Color.IsEmpty || this._Thickness != 1;
		}

		#endregion
	}
}
