using System;
using System.ComponentModel;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a range that is displayed along a <see cref="GaugeScale"/>.
	/// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "We are not using the Dispose pattern here.")]
	public abstract class GaugeRange : GaugeCollectionObject,IHaveAxis
    {
        #region Private Vars

        private GaugeScale _Scale;
        private StrokeElement _StrokeElement;
        private object _StartValue;
        private object _EndValue;
        private bool _Visible = true;
        private BrushElementCollection _BrushElements = new BrushElementCollection();

        #endregion Private Vars

        #region Constructor

        /// <summary>
        /// Creates a <see cref="GaugeRange"/>.
        /// </summary>
        /// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
		protected internal GaugeRange(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
            this.StrokeElement = new StrokeElement(gaugeComponent);
        }
        #endregion Constructor

        #region Methods

        #region Public

        /// <summary>
        /// Represents the scale this <see cref="GaugeRange"/> belongs to.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual GaugeScale Scale
        {
            get
            {
                return this._Scale;
            }
        }

        /// <summary>
        /// Used only for setting the scale internally without causing exceptions.
        /// </summary>
        /// <param name="scale">The <see cref="GaugeScale"/> instance that will hold this range.</param>
        internal void SetScale(GaugeScale scale)
        {
            // Assigning directly skips the checks and invalidation that a public setter would do.
            this._Scale = scale;
        }

        Axis IHaveAxis.GetAxis()
        {
            // With no scale there is no axis, and code that calls GetAxis must allow for a null
            // result.
            if (this.Scale == null)
                return null;

            return this.Scale.Axis;
        }

        #region StartValue
        /// <summary>
        /// Represents the start value of a <see cref="GaugeRange"/>.
        /// </summary>
        [TypeConverter(typeof(ScalarValueConverter))]
        [Editor(
			"Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Fensarix.Win.UltraGauge.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(System.Drawing.Design.UITypeEditor))]
        [NotifyParentProperty(true)]
        [DefaultValue(null)]
        [LocalizedDescription("SR_GaugeRange_StartValue")]
        public virtual object StartValue
        {
            get
            {
                return this._StartValue;
            }
            set
            {
                this._StartValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A string representation of the <see cref="StartValue"/> used for serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceModeAttribute(PersistenceMode.Attribute)]
        [DefaultValue(null)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string StartValueString
        {
            get
            {
                if (this.StartValue == null)
                {
                    return null;
                }
                return new ScalarValueConverter().ConvertTo(null, CultureInfo.InvariantCulture, this.StartValue, typeof(string)) as string;
            }
            set
            {
                this.StartValue = new ScalarValueConverter().ConvertFrom(null, CultureInfo.InvariantCulture, value);
            }
        }
        #endregion StartValue

        #region EndValue

        /// <summary>
        /// Represents the end value of a <see cref="GaugeRange"/>.
        /// </summary>
        [TypeConverter(typeof(ScalarValueConverter))]
        [Editor(
			"Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Fensarix.Win.UltraGauge.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(System.Drawing.Design.UITypeEditor))]
        [NotifyParentProperty(true)]
        [DefaultValue(null)]
        [LocalizedDescription("SR_GaugeRange_EndValue")]
        public virtual object EndValue
        {
            get
            {
                return this._EndValue;
            }
            set
            {
                this._EndValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A string representation of the <see cref="EndValue"/> used for serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceModeAttribute(PersistenceMode.Attribute)]
        [DefaultValue(null)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string EndValueString
        {
            get
            {
                if (this.EndValue == null)                
                    return null;
                
                return new ScalarValueConverter().ConvertTo(null, CultureInfo.InvariantCulture, this.EndValue, typeof(string)) as string;
            }
            set
            {
                this.EndValue = new ScalarValueConverter().ConvertFrom(null, CultureInfo.InvariantCulture, value);
            }
        }
        #endregion EndValue

        #region Visible

        /// <summary>
        /// Toggles whether or not the <see cref="GaugeRange"/> is visible.
        /// </summary>
        [LocalizedDescription("SR_GaugeRange_Visible")]
        [DefaultValue(true)]
        public virtual bool Visible
        {
            get
            {
                return this._Visible;
            }
            set
            {
                this._Visible = value;
                this.Invalidate();
            }
        }
        #endregion Visible

        #region BrushElement

        /// <summary>
        /// Returns or sets the <see cref="BrushElement"/> of the <see cref="GaugeRange"/>.
        /// This is used by the gauge to render the range.
        /// </summary>
        [LocalizedDescription("SR_GaugeRange_BrushElement")]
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
        /// Returns or sets the collection of <see cref="BrushElement"/> objects used to paint a <see cref="GaugeRange"/>.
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
        /// Returns or sets the display settings for the stroke of the <see cref="GaugeRange"/>.
        /// </summary>
        [LocalizedDescription("SR_GaugeRange_StrokeElement")]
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


        /// <summary>
        /// Determines whether or not a value is within the range of values.
        /// </summary>
        /// <param name="value">The value being checked.</param>
        /// <returns>True if the value is within the range, otherwise false.</returns>
		public virtual bool InRange(double value)
		{
            // Null or non-numeric bounds become whatever MathUtil.GetDouble returns for them.
            double start = MathUtil.GetDouble(this.StartValue);
            double end = MathUtil.GetDouble(this.EndValue);

            // Bounds are inclusive, and which one is larger does not matter here.
            return MathUtil.BetweenOrEqualTo(value, start, end);
		}

        /// <summary>
        /// Determines whether or not a date value is within the range of values.
        /// </summary>
        /// <param name="value">The date being checked.</param>
        /// <returns>True if the value is within the range, otherwise false.</returns>
        public virtual bool InRange(DateTime value)
        {
            // The date test applies only when both bounds are DateTime; otherwise it is always
            // false.
            if (this.StartValue is DateTime && this.EndValue is DateTime)
            {
                DateTime start = (DateTime)this.StartValue;
                DateTime end = (DateTime)this.EndValue;

                // Works in either order, so a range from 10:00 to 9:00 still contains 9:30.
                return (value >= start && value <= end) 
                    || (value >= end && value <= start);
            }

            return false;
        }

        /// <summary>
        /// Manages the association between range objects and gauge objects.
        /// </summary>
        /// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
        protected internal override void SetComponent(IGaugeComponent gaugeComponent)
        {
            base.SetComponent(gaugeComponent);
            
            // As with markers, only the first brush is re-pointed to the new component.
            if (this.BrushElement != null)
            {
                this.BrushElement.SetComponent(gaugeComponent);
            }
            if (this.StrokeElement != null)
            {
                this.StrokeElement.SetComponent(gaugeComponent);
            }            
        }
        #endregion Public

        /// <summary>
        /// Fills the sceen graph.
        /// </summary>
        /// <param name="scene">Scene graph to be filled.</param>
        /// <param name="gaugeBounds">Gauge bounds.</param>
        public abstract void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds);

		#endregion Methods
	}
}
