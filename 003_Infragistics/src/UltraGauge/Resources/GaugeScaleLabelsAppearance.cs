using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents the appearance of the <see cref="GaugeScale"/>'s labels.
	/// </summary>
	public abstract class GaugeScaleLabelsAppearance : LabelAppearance
    {
        #region Private Members

        private double _Frequency = 1.0;
        private double _PostInitial;
        private double _PreTerminal;
        private double _Extent = 85.0;
        private bool _EqualFontScaling = false;
        #endregion Private Members

		#region Constructors

		/// <summary>
		/// Creates a new Labels Appearance.
		/// </summary>
        /// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
		protected GaugeScaleLabelsAppearance(IGaugeComponent gaugeComponent)
            : base (gaugeComponent)
		{
		}
		#endregion Constructors

		#region Methods

        #region Public
        /// <summary>
        /// Represents the frequency of displaying a label.
        /// </summary>
        [LocalizedDescription("SR_GaugeSectionLabelsAppearance_Frequency")]
        [DefaultValue(1.0)]
        public virtual double Frequency
        {
            get
            {
                return this._Frequency;
            }
            set
            {
                this._Frequency = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Controls how far after the start value that the first label appears.
        /// </summary>
        [LocalizedDescription("SR_GaugeSectionLabelsAppearance_PostInitial")]
        [DefaultValue(0.0)]
        public virtual double PostInitial
        {
            get
            {
                return this._PostInitial;
            }
            set
            {
                this._PostInitial = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Specifies how far before the end of the scale that labels will stop appearing.
        /// </summary>
        [LocalizedDescription("SR_GaugeSectionLabelsAppearance_PreTerminal")]
        [DefaultValue(0.0)]
        public virtual double PreTerminal
        {
            get
            {
                return this._PreTerminal;
            }
            set
            {
                this._PreTerminal = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns or sets the extent of the <see cref="GaugeScaleLabelsAppearance"/> object.
        /// </summary>
        [LocalizedDescription("SR_GaugeSectionLabelsAppearance_Extent")]
        [DefaultValue(85.0)]
        public virtual double Extent
        {
            get
            {
                return this._Extent;
            }
            set
            {
                this._Extent = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns or sets whether or not the <see cref="GaugeScaleLabelsAppearance"/> object uses a font scaling.
        /// </summary>
        [LocalizedDescription("SR_GaugeSectionLabelsAppearance_EqualFontScaling")]
        [DefaultValue(false)]
        public virtual bool EqualFontScaling
        {
            get
            {
                return this._EqualFontScaling;
            }
            set
            {
                this._EqualFontScaling = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Overrides the string version.
        /// </summary>
        /// <returns>The text "Labels".</returns>
        public override string ToString()
        {
            return "Labels";
        }
        #endregion Public

        internal override bool ShouldSerialize()
        {
            // These comparisons must match the DefaultValue attributes: 1.0, 0, 0, 85 and false. If a
            // default changes, change it in both places, or the value will be persisted when it
            // should not be, or missed when it should be.
            return base.ShouldSerialize()
                || this._Frequency != 1.0
                || this._PreTerminal != 0
                || this._Extent != 85
                || this._PostInitial != 0
                || this._EqualFontScaling;
        }
        #endregion Methods
    }
}
