/*
 * Holds the text, font, fill and rotation a label is drawn with; each setter stores its value and
 * calls Invalidate so the host repaints. The brush is the one member that is passed on to the host
 * when it is set and when SetComponent runs. ShouldSerialize reports whether any setting differs
 * from its default.
 */
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The text format, font, fill and rotation of a label.
	/// </summary>
	public class LabelAppearance : GaugeAppearanceObject
	{
		#region Private members

		/// <summary>
		/// ShouldSerialize compares against this one shared instance by reference, so a separately
		/// created but equal font still counts as changed.
		/// </summary>
		private static readonly Font DefaultFont = SystemFonts.DefaultFont;
		private string _FormatString = string.Empty;
		private Font _Font = DefaultFont;
		private BrushElement _BrushElement;
		private double _RotationAngle;

		#endregion

		#region Constructor

		public LabelAppearance(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The label's text; keywords in it are replaced by LabelFormatter.
		/// </summary>
		public virtual string FormatString
		{
			get { return this._FormatString; }
			set
			{
				this._FormatString = value;
				this.Invalidate();
			}
		}

		public virtual Font Font
		{
			get { return this._Font; }
			set
			{
				this._Font = value;
				this.Invalidate();
			}
		}

		public virtual BrushElement BrushElement
		{
			get { return this._BrushElement; }
			set
			{
				this._BrushElement = value;
				// A null brush is stored as it is; only a non-null one is given the host.
				if (value != null)
					value.SetComponent(this.GaugeComponent);

				this.Invalidate();
			}
		}

		/// <summary>
		/// The text's rotation in degrees.
		/// </summary>
		public virtual double RotationAngle
		{
			get { return this._RotationAngle; }
			set
			{
				this._RotationAngle = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Methods

		public virtual LabelAppearance Clone()
		{
			LabelAppearance label = new LabelAppearance(this.GaugeComponent);
			label._FormatString = this._FormatString;
			// Both labels share the same Font object, while the brush below is cloned.
			label._Font = this._Font;
			label._RotationAngle = this._RotationAngle;
			if (this._BrushElement != null)
				label._BrushElement = this._BrushElement.OnClone() as BrushElement;

			return label;
		}

		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			if (this._BrushElement != null)
				this._BrushElement.SetComponent(gaugeComponent);
		}

		internal override bool ShouldSerialize()
		{
			// The defaults are an empty format, the shared default font, no brush and a rotation
			// of zero.
			return base.ShouldSerialize()
				|| this._FormatString != string.Empty
				|| this._Font != DefaultFont
				|| this._BrushElement != null
				|| this._RotationAngle != 0;
		}

		#endregion
	}
}
