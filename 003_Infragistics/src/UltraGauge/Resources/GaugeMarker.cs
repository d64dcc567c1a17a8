using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a marker used by gauges to indicate a value.
	/// </summary>
	public abstract class GaugeMarker : GaugeCollectionObject, IHaveAxis
	{
        #region Private Members

        /// <summary>
        /// Only the first entry is exposed through BrushElement; the collection itself is what gets
        /// persisted.
        /// </summary>
        private BrushElementCollection _BrushElements = new BrushElementCollection();
        private GaugeMarkerResponse _Response;
        private StrokeElement _StrokeElement;
        /// <summary>
        /// These are the ranges the marker was last found in. SetRangesInside diffs against this
        /// list to fire enter and leave events.
        /// </summary>
        private List<GaugeRange> _RangesInside = new List<GaugeRange>();
        private object _Value;
        private object _Precision;
        private bool _Visible = true;
        #endregion Private Members

		#region Constructors
		/// <summary>
		/// Creates a new GaugeMarker.
		/// </summary>
        /// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
		protected GaugeMarker(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
            // Assigned through the property so that the stroke gets the component and an
            // invalidate right away.
            this.StrokeElement = new StrokeElement(gaugeComponent);            
            // The marker is its own axis provider: it reads the axis of its scale.
            this._Response = new GaugeMarkerResponse(gaugeComponent, this);
        }
		#endregion Constructors

		#region Methods
		#region Public

        /// <summary>
        /// Represents the response applied to marker as it moves between its previous and next values.
        /// </summary>
        [LocalizedDescription("SR_GaugeMarker_Response")]
        [PersistenceModeAttribute(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual GaugeMarkerResponse Response
        {
            get
            {
                return this._Response;
            }
        }

        /// <summary>
        /// Returns or sets the stroke element of the gauge. This is used by the <see cref="GaugeMarker"/> for drawing outlines.
        /// </summary>
        [PersistenceModeAttribute(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("SR_GaugeMarker_StrokeElement")]
        public virtual StrokeElement StrokeElement
        {
            get
            {
                return this._StrokeElement;
            }
            set
            {
                this._StrokeElement = value;
                
                // A null stroke is allowed; every reader checks for null before using it.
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

        /// <summary>
        /// Returns or sets the <see cref="BrushElement"/> of the <see cref="GaugeMarker"/>. This is used by the gauge to render the marker.
        /// </summary>
        [LocalizedDescription("SR_GaugeMarker_BrushElement")]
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
                // Setting the brush replaces all entries. A null value still gets added, which
                // leaves Count at 1 while BrushElement returns null.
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
        /// Returns or sets the collection of <see cref="BrushElement"/> objects used to paint a <see cref="GaugeMarker"/>.
        /// </summary>
        [PersistenceModeAttribute(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public BrushElementCollection BrushElements
        {
            get
            {
                return this._BrushElements;
            }
        }

        /// <summary>
        /// Reviews the <see cref="BrushElements"/> to determine whether they have been modified. If so, returns true, otherwise returns false.
        /// </summary>
        /// <returns>A boolean value representing whether or not the <see cref="BrushElements"/> have been modified.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBrushElements()
        {
            return this._BrushElements != null && this._BrushElements.ShouldSerialize();
        }

        #region Value

        /// <summary>
        /// Returns or sets the value of the <see cref="GaugeMarker"/>.
        /// </summary>
        [Editor(
            "Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Fensarix.Win.UltraGauge.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
            typeof(System.Drawing.Design.UITypeEditor))]
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(ScalarValueConverter))]
        [DefaultValue(null)]
        public virtual object Value
        {
            get
            {
                return this._Value;
            } //get
            set
            {
                // The change test runs before the field is overwritten. If the value is the same,
                // no value-changed or range events fire, but the response or repaint below still
                // runs.
                bool valueChanged = !MathUtil.ScalarValueCompare(value, this.Value);
                this._Value = value;
                if (valueChanged)
                    this.OnValueChanged();

                // With the response enabled, the marker glides toward the new value and the timer
                // does the invalidating. Without it, the marker repaints at once.
                if (this.Response.Enabled)
                    this.Response.NewValue(value);
                else
                    this.Invalidate();

            } //set
        } //Value

        /// <summary>
        /// A string representation of the <see cref="Value"/> property.
        /// </summary>
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceModeAttribute(PersistenceMode.Attribute)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ValueString
        {
            get
            {
                if (this.Value == null)
                {
                    return null;
                }
                // The invariant culture keeps the persisted text the same on every machine, so
                // "1.5" never becomes "1,5".
                return new ScalarValueConverter().ConvertTo(null, CultureInfo.InvariantCulture, this.Value, typeof(string)) as string;
            }
            set
            {
                // Parsing also uses the invariant culture, so text written by the getter reads
                // back to the same value.
                this.Value = new ScalarValueConverter().ConvertFrom(null, CultureInfo.InvariantCulture, value);
            }
        } //ValueString
        #endregion Value

        #region RangesInside

        private List<GaugeRange> RangesInside
        {
            get
            {
                return this._RangesInside;
            }
        }

        /// <summary>
        /// Updates the ranges if the value is in range.
        /// </summary>
        /// <param name="rangesInside">List of ranges that the value is in.</param>
        protected virtual void SetRangesInside(List<GaugeRange> rangesInside)
        {
            // Enter and leave events fire only when the component is the WinForms UltraGauge; for
            // any other component, only the stored list is updated.
            Infragistics.Win.UltraWinGauge.UltraGauge PrimaryGaugeComponent = this.GaugeComponent as Infragistics.Win.UltraWinGauge.UltraGauge;

            //take out items that we used to be in but aren't anymore
            for (int i = 0; i < this.RangesInside.Count; i++)
            {
                GaugeRange range = this.RangesInside[i];

                if (rangesInside.Contains(range) == false)
                {
                    //fire an event if this is the main gauge
                    if (PrimaryGaugeComponent != null)
                    {
                        //unless it's something else's guage
                        PrimaryGaugeComponent.OnRangeLeave(new RangeEventArgs(range, this));
                    }
                    // After RemoveAt, the index is stepped back so that the item which moved into
                    // slot i is not skipped.
                    this.RangesInside.RemoveAt(i);
                    i--;
                }
                else
                    rangesInside.Remove(range);
            }

            //fire events for ranges that we weren't in before but we are now
            for (int i = 0; i < rangesInside.Count; i++)
            {
                if (PrimaryGaugeComponent != null)
                {
                    GaugeRange range = rangesInside[i];
                    //unless it's something else's guage
                    PrimaryGaugeComponent.OnRangeEnter(new RangeEventArgs(range, this));
                }
            }

            // The new ranges are appended after the events fire, so a handler that reads the state
            // still sees the old list.
            this.RangesInside.AddRange(rangesInside);
            rangesInside.Clear();
        }

        internal void UpdateRangesInside()
        {
            // Ranges are not tracked until the marker belongs to a component; SetComponent calls
            // this again once it is attached.
            if (null == this.GaugeComponent)
                return;

            // The value is tested both as a number and as a date, so numeric ranges and DateTime
            // ranges each match in their own terms.
            double numericValue = MathUtil.GetDouble(this.Value);
            
            // We should compare DateTime values to DateTime values and not double
            // values.
            //
            DateTime dtValue = DateTime.MinValue;

            if ( this.Value is DateTime )
                dtValue = (DateTime)this.Value;

            GaugeScale scale = this.GetScale();

            if (scale == null)
                return;

            GaugeRangeCollection ranges = scale.GetRanges();
            if (ranges != null)
            {
                List<GaugeRange> rangesInside = new List<GaugeRange>();
                for (int i = 0; i < ranges.Count; i++)
                {
                    // A slot that is not a GaugeRange comes back null and is skipped.
                    GaugeRange range = ranges.GetRange(i);

                    if (range == null)
                        continue;

                    if (range.InRange(numericValue) == true ||
                        range.InRange(dtValue) == true)
                        rangesInside.Add(range);
                }
                // SetRangesInside is called even with an empty list, so leaving every range still
                // fires leave events.
                this.SetRangesInside(rangesInside);
            }  //if
        } //UpdateRangesInside

        /// <summary>
        /// Updates values
        /// </summary>
        protected virtual void OnValueChanged()
        {
            // The value-changed event fires before ranges are updated, so its handlers see the old
            // RangesInside.
            if (this.GaugeComponent != null)
                this.GaugeComponent.OnMarkerValueChanged(new MarkerEventArgs(this));
            
            this.UpdateRangesInside();
        }

        #endregion RangesInside

        #region Precision

        /// <summary>
        /// Returns or sets the precision. This controls the different values recognized by the gauge.
        /// </summary>
        [Editor(
			"Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Fensarix.Win.UltraGauge.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ScalarValueConverter))]
        [DefaultValue(null)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_GaugeMarker_Precision")]
        public virtual object Precision
        {
            get
            {
                return this._Precision;
            }
            set
            {
                this._Precision = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A string representation of the <see cref="Precision"/> property.
        /// </summary>
        [DefaultValue(null)]
        [PersistenceModeAttribute(PersistenceMode.Attribute)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string PrecisionString
        {
            get
            {
                if (this.Precision == null)
                {
                    return null;
                }
                return new ScalarValueConverter().ConvertTo(null, CultureInfo.InvariantCulture, this.Precision, typeof(string)) as string;
            }
            set
            {
                this.Precision = new ScalarValueConverter().ConvertFrom(null, CultureInfo.InvariantCulture, value);
            }
        }

        #endregion Precision

        /// <summary>
        /// Returns the scale that the <see cref="GaugeMarker"/> exists in.
        /// </summary>
        /// <returns>A <see cref="GaugeScale"/> object.</returns>
        public abstract GaugeScale GetScale();

        Axis IHaveAxis.GetAxis()
        {
            GaugeScale scale = this.GetScale();
            return scale == null ? null : scale.Axis;
        }

        #region Visible

        /// <summary>
        /// Toggles whether or not the <see cref="GaugeMarker"/> is visible.
        /// </summary>
        [LocalizedDescription("SR_GaugeMarker_Visible")]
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
        #region SetComponent

        /// <summary>
        /// Manages the association between marker objects and gauge objects.
        /// </summary>
        /// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
        protected internal override void SetComponent(IGaugeComponent gaugeComponent)
        {
            base.SetComponent(gaugeComponent);            
            
            // Only the first brush is re-pointed to the new component; any other entries in
            // BrushElements keep their old one.
            if (this.BrushElement != null)
            {
                this.BrushElement.SetComponent(this.GaugeComponent);
            }

            if (this.StrokeElement != null)
            {
                this.StrokeElement.SetComponent(this.GaugeComponent);
            }

            // The response needs the component too, because its timer calls Invalidate.
            this.Response.SetComponent(gaugeComponent);
            // Ranges are re-evaluated against the scale that the new component provides.
            this.UpdateRangesInside();
        }
        #endregion SetComponent
        #endregion Public

        /// <summary>
        /// Fills the specified scene graph.
        /// </summary>
        /// <param name="scene">Scene graph to fill.</param>
        /// <param name="gaugeBounds">Gauge bouds.</param>
        public abstract void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds);

		#endregion Methods
	}
}
