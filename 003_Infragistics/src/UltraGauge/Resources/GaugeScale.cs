using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a section inside of a gauge.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "This type is not a collection class.")]
	public abstract class GaugeScale : GaugeCollectionObject
	{
        #region Private Vars

        private StrokeElement _StrokeElement;
        private BrushElementCollection _BrushElements = new BrushElementCollection();
        /// <summary>
        /// Only the first axis is exposed through Axis. Markers and ranges read their positions
        /// from it.
        /// </summary>
        private AxisCollection _Axes = new AxisCollection();
        private Gauge _Gauge;

		#endregion Private Vars

		#region Constructors
		/// <summary>
		/// Creates a new GaugeScale.
		/// </summary>
        /// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
		protected GaugeScale(IGaugeComponent gaugeComponent) : base (gaugeComponent)
		{

		}
		#endregion Constructors

		#region Methods

        #region Public

        #region BrushElement
        /// <summary>
        /// Gets or sets the <see cref="BrushElement"/> of the <see cref="GaugeScale"/>.
        /// This is used by the gauge to render the marker.
        /// </summary>
        [LocalizedDescription("SR_GaugeSection_BrushElement")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual BrushElement BrushElement
        {
            get
            {
                if (null != this.BrushElements && 0 < this.BrushElements.Count) 
                    return this.BrushElements[0];

                return null;
            }
            set
            {
                // Replacing the brush clears every entry. A null value is still stored as the only
                // entry.
                this.BrushElements.Clear();
                this.BrushElements.Add(value);

                if (value != null)
                {
                    value.SetComponent(this.GaugeComponent);
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the collection of <see cref="BrushElement"/> objects used to paint a <see cref="GaugeScale"/>.
        /// </summary>
        [PersistenceModeAttribute(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public BrushElementCollection BrushElements
        {
            get
            {
                return this._BrushElements;
            }
        }

        /// <summary>
        /// Reviews the <see cref="BrushElements"/> to determine whether they've been modified. If so, returns true, otherwise returns false.
        /// </summary>
        /// <returns>A boolean value representing whether or not the <see cref="BrushElements"/> have been modified.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBrushElements()
        {
            return this._BrushElements != null && this._BrushElements.ShouldSerialize();
        }
        #endregion BrushElement
        #region StrokeElement

        /// <summary>
        /// Gets or sets the display settings for the stroke of the <see cref="GaugeScale"/>.
        /// </summary>
        [LocalizedDescription("SR_GaugeSection_StrokeElement")]
        [PersistenceModeAttribute(PersistenceMode.InnerProperty)]
        public virtual StrokeElement StrokeElement
        {
            get
            {
                return this._StrokeElement;
            }
            set
            {
                this._StrokeElement = value;
                if (value != null)
                {
                    value.SetComponent(this.GaugeComponent);
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// Reviews the <see cref="StrokeElement"/> to determine whether it has been modified. If so, returns true, otherwise returns false.
        /// </summary>
        /// <returns>A boolean value representing whether or not the <see cref="StrokeElement"/> has been modified.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStrokeElement()
        {
            return this._StrokeElement != null && this._StrokeElement.ShouldSerialize();
        }
        #endregion StrokeElement

        #region Axis
        /// <summary>
        /// Gets or sets the value scale of the <see cref="GaugeScale"/>.
        /// </summary>
        [LocalizedDescription("SR_GaugeSection_Scale")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Axis Axis
        {
            get
            {
                if (null != this.Axes && 0 < this.Axes.Count)
                    return this.Axes[0];

                return null;
            }
            set
            {
                // Setting the axis replaces all axes and does not invalidate. The axes collection
                // attaches the new axis to the component.
                this.Axes.Clear();
                this.Axes.Add(value);
            }
        } //Axis

        /// <summary>
        /// Collection of <see cref="Infragistics.UltraGauge.Resources.Axis"/> objects.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PersistenceModeAttribute(PersistenceMode.InnerProperty)]
        [Browsable(false)]
        public virtual AxisCollection Axes
        {
            get
            {
                return this._Axes;
            }
        } //Axes

        /// <summary>
        /// Indicates whether or not the <see cref="Axes"/> should be serialized.
        /// </summary>
        /// <returns>True or false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAxes()
        {
            return this._Axes != null && this._Axes.ShouldSerialize();
        } //ShouldSerializeAxes
        #endregion Axis


        #region Gauge

        /// <summary>
        /// Gets the <see cref="Gauge"/> the <see cref="GaugeScale"/> is in.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual Gauge Gauge
        {
            get
            {
                return this._Gauge;
            }
        }

        /// <summary>
        /// This is used only for setting the gauge internally without causing exceptions.
        /// </summary>
        /// <param name="gauge">The <see cref="Gauge"/> the scale is in.</param>
        internal void SetGauge(Gauge gauge)
        {
            // A direct assignment, with no invalidation and no ownership checks.
            this._Gauge = gauge;
        }
        #endregion Gauge
        #endregion Public

        /// <summary>
        /// Reviews the Appearance object to determine whether it has been modified. If so, returns true, otherwise returns false.
        /// </summary>
        /// <returns>A boolean value representing whether or not the object has been modified.</returns>
        internal override bool ShouldSerialize()
        {
            // The scale is persisted if its own state, its axes, its brushes or its stroke differ
            // from the defaults.
            return base.ShouldSerialize()
                || this.ShouldSerializeAxes()
                || this.ShouldSerializeBrushElements()
                || this.ShouldSerializeStrokeElement();
        }

        /// <summary>
        /// Manages the association between scale objects and gauge objects.
        /// </summary>
        /// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
        protected internal override void SetComponent(IGaugeComponent gaugeComponent)
        {
            base.SetComponent(gaugeComponent);
            
            // The axes, the brush and the stroke are re-pointed to the new component.
            this.Axes.SetComponent(gaugeComponent);
            if (this.BrushElement != null)
            {
                this.BrushElement.SetComponent(gaugeComponent);
            }
            if (this.StrokeElement != null)
            {
                this.StrokeElement.SetComponent(gaugeComponent);
            }            

        }

        /// <summary>
        /// Fills the specified scene graph.
        /// </summary>
        /// <param name="sceneGraph">Scene graph to fill.</param>
        /// <param name="gaugeBounds">Gauge bounds.</param>
        public abstract void FillSceneGraph(PrimitiveCollection sceneGraph, Rectangle gaugeBounds);

        /// <summary>
        /// Returns the <see cref="GaugeRangeCollection"/> within the <see cref="GaugeScale"/>.
        /// </summary>
        /// <returns>A <see cref="GaugeRangeCollection"/> object.</returns>
        public abstract GaugeRangeCollection GetRanges();

        /// <summary>
        /// Returns an <see cref="GaugeScaleLabelsAppearance"/> object.
        /// </summary>
        /// <returns>A <see cref="GaugeScaleLabelsAppearance"/> object.</returns>
        public abstract GaugeScaleLabelsAppearance GetLabels();

        /// <summary>
        /// Returns an <see cref="GaugeScaleTickmarkAppearance"/> object.
        /// </summary>
        /// <returns>A <see cref="GaugeScaleTickmarkAppearance"/> object.</returns>
        public abstract GaugeScaleTickmarkAppearance GetMajorTickmarks();

        /// <summary>
        /// Returns an <see cref="GaugeScaleTickmarkAppearance"/> object.
        /// </summary>
        /// <returns>A <see cref="GaugeScaleTickmarkAppearance"/> object.</returns>
        public abstract GaugeScaleTickmarkAppearance GetMinorTickmarks();
		#endregion Methods
	}
}
