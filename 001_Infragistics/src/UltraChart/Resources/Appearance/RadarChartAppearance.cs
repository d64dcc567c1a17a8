using System;
using System.ComponentModel;

using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// RadarChartAppearance Class.
    /// </summary>
    public class RadarChartAppearance : ChartTypeAppearance
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RadarChartAppearance() : base()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="component">The IChartComponent interface to use for host services</param>
        public RadarChartAppearance(IChartComponent component) : base(component)
        {
        }

        #region LineEndCapStyle

        /// <summary>
        /// Returns or sets a value that determines the style of the ends of all the lines on the chart.
        /// </summary>
        [LocalizedDescription("SR_7")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.UltraChart.Resources.Editor.LineCapStyleEditor, Fensarix.Win.UltraChart.v" + AssemblyVersion.Current + ".Design, Version=" + AssemblyVersion.Full + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.InfragisticsPublicKey, typeof(System.Drawing.Design.UITypeEditor))]
        public LineCapStyle LineEndCapStyle
        {
            get
            {
                return endStyle;
            }
            set
            {
                endStyle = value;
                // Every setter here passes (false, true) to UpdateAll so the host regenerates and
                // repaints after the field changes; the field must be stored first or the repaint
                // reads the old value.
                UpdateAll(false, true);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeLineEndCapStyle()
        {
            // NoAnchor is the implicit default of the uninitialised endStyle field, so only a
            // changed cap style is persisted.
            return (endStyle != LineCapStyle.NoAnchor);	
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetLineEndCapStyle()
        {
            // Writes the field directly, so unlike the setter this does not call UpdateAll and no
            // repaint is requested.
            endStyle = LineCapStyle.NoAnchor;
        }

        #endregion //LineEndCapStyle

        #region MidPointAnchors

        /// <summary>
        /// Returns or sets a boolean value indicating whether a mid line anchor is drawn on the chart.
        /// </summary>
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_4")]
        public bool MidPointAnchors
        {
            get
            {
                return this.midPointAnchors;
            }
            set
            {
                this.midPointAnchors = value;
                this.UpdateAll(false, true);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeMidPointAnchors()
        {
            // The field starts as true, so only false counts as a change worth saving.
            return midPointAnchors != true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetMidPointAnchors()
        {
            // Goes through the property, so a reset also triggers UpdateAll.
            this.MidPointAnchors =  true;
        }
        #endregion MidPointAnchors

        #region LineDrawStyle

        /// <summary>
        /// Returns or sets a value that determines the style of the lines which are drawn on the chart.
        /// </summary>
        /// <remarks>
        /// For more information on line draw styles, please refer to the <b>LineDrawStyle</b> enum available in the <b>Infragistics.UltraChart.Shared.Styles</b> namespace.
        /// </remarks>
        [Editor("Infragistics.UltraChart.Resources.Editor.LineStyleEditor, Fensarix.Win.UltraChart.v" + AssemblyVersion.Current + ".Design, Version=" + AssemblyVersion.Full + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.InfragisticsPublicKey, typeof(System.Drawing.Design.UITypeEditor))]
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_8")]
        public LineDrawStyle LineDrawStyle
        {
            get
            {
                return drawStyle;
            }
            set
            {
                drawStyle = value;
                UpdateAll(false, true);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeLineDrawStyle()
        {
            // Solid is taken as the default here, while ResetLineDrawStyle uses
            // DefaultConstants.D_AxisLineStyle.DrawStyle; the two agree only if that constant is
            // Solid.
            return (drawStyle != LineDrawStyle.Solid);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetLineDrawStyle()
        {
            this.LineDrawStyle = DefaultConstants.D_AxisLineStyle.DrawStyle;
        }
        #endregion //LineDrawStyle

        #region LineThickness

        /// <summary>
        /// Returns or sets a value that defines the thickness of all the lines on the chart specified in pixels.
        /// </summary>
        /// <remarks>
        /// This property returns or sets a value of type <b>int</b> that must range between 0 and 100. Values below 0 or above 100 will throw an exception.
        /// </remarks>
        [NotifyParentProperty(true)]
        [Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Fensarix.Win.UltraChart.v" + AssemblyVersion.Current + ".Design, Version=" + AssemblyVersion.Full + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.InfragisticsPublicKey, typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("SR_103")]
        public int LineThickness
        {
            get
            {
                return lineThickness;
            }
            set
            {
                // Throws before the field is touched, so a rejected value leaves the old thickness
                // and no repaint; 0 and 100 are both accepted.
                ValidatePropertyInt("LineThickness",value,0,100);

                lineThickness = value;
                UpdateAll(false, true);
            }
        }
		
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeLineThickness()
        {
            // Must match the field initialiser of 1; changing one without the other makes a fresh
            // object look modified.
            return (lineThickness != 1);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetLineThickness()
        {
            lineThickness = 1;
        }

        #endregion //LineThickness

        #region SplineTension
        
        /// <summary>
        /// Set the Chart Spline Tension Parameter. Only 0 to 0.5, inclusive, are valid values. Other values will throw an exception.
        /// Returns the float that is deifned by the Spline Tension.
        /// What this really means: is a spline curves control point is no longer in the middle of two points, it is move out the
        /// length defined by the tension.
        /// </summary>
        [LocalizedDescription("SR_213")]
        [NotifyParentProperty(true)]
        public float SplineTension
        {
            get
            {
                return splineTension;
            }
            set
            {
                // The float is widened to double for the check; the range 0 to 0.5 is inclusive at
                // both ends.
                ValidatePropertyDouble("SplineTension",value,0.0, 0.5);

                splineTension = value;
                UpdateAll(false, true);
            }
        }
		
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSplineTension()
        {
            // The field starts at 0.3f, so only another value counts as a change worth saving.
            return (splineTension != 0.3f);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSplineTension()
        {
            // Writes the field directly, so no repaint is requested.
            splineTension = 0.3f;
        }
        #endregion //SplineTension
				
        #region ColorFill

        /// <summary>
        /// Returns or sets a boolean value indicating whether each plot in the chart be color filled with the color
        /// specified in the <see cref="ChartArea2DAppearance.FillColor"/>
        /// </summary>
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_1051")]
        public bool ColorFill
        {
            get
            {
                return colorFill;
            }
            set
            {
                colorFill = value;
                UpdateAll(false, true);
            }
        }
		
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeColorFill()
        {
            // The field defaults to false, so only true is saved.
            return colorFill;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetColorFill()
        {
            colorFill = false;
        }
        #endregion ColorFill

        /// <summary>
        /// Determines whether or not this object contains properties set by the user which deviate
        /// from the object's default values.
        /// </summary>
        /// <returns>True if the object should be persisted.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerialize()
        {
            // Any single changed setting makes the whole object persist; a new serialisable
            // property has to be added to this chain as well.
            return ShouldSerializeColorFill() || ShouldSerializeLineDrawStyle() || ShouldSerializeLineEndCapStyle() || ShouldSerializeLineThickness() || ShouldSerializeMidPointAnchors() || ShouldSerializeNullHandling() || ShouldSerializeSplineTension() || ShouldSerializeSpacingAroundChart();
        }
			
        #region NullHandling

		/// <summary>
		/// NullHandling Property
        /// Controls how this chart type handles Null datapoints.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.Attribute)]	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public NullHandling NullHandling
		{
			get
			{
				return this._nullHandling;
			}

			set
			{
                // Unlike the other setters this does not call UpdateAll, so changing NullHandling
                // alone does not ask the host to repaint.
                this._nullHandling = value;
			}
		}

		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNullHandling()
		{
			// The field has no initialiser; Zero is the default only if it is the enum's zero
			// value.
			return this.NullHandling != NullHandling.Zero;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNullHandling()
		{
			this.NullHandling = Infragistics.UltraChart.Shared.Styles.NullHandling.Zero;
		}
		#endregion //NullHandling

        NullHandling _nullHandling;

        #region SpacingAroundChart

        /// <summary>
        /// Returns or sets spacing (in pixels) between chartarea and radar chart plot area.
        /// </summary>
        /// <remarks>
        /// The negative value defines auto behavior.
        /// It means that the spacing is calculated based on chart axis formatting.
        /// </remarks>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [LocalizedDescription("SR_20063_18")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual int SpacingAroundChart
        {
            get
            {
                return this._SpacingAroundChart;
            }
            set
            {
                this._SpacingAroundChart = value;
                this.UpdateAll(false, true);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeSpacingAroundChart()
        {
            // Negative means automatic spacing, and -1 is the stored default; another negative
            // value still counts as changed and is saved.
            return this.SpacingAroundChart != -1;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetSpacingAroundChart()
        {
            // Goes through the property, so a reset also triggers UpdateAll.
            this.SpacingAroundChart = -1;
        }

        private int _SpacingAroundChart = -1;

        #endregion//SpacingAroundChart

        private Infragistics.UltraChart.Shared.Styles.LineDrawStyle drawStyle;
        private bool colorFill;
        private Infragistics.UltraChart.Shared.Styles.LineCapStyle endStyle;
        private float splineTension = 0.3f;
        private int lineThickness = 1;
        private bool midPointAnchors = true;
	}
}
