using System;
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// Class for scroll bar positions, size, zoom level and visible indication.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class ScrollScaleAppearance : AppearanceHelper, ICloneable
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ScrollScaleAppearance() : base()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">parent appearance</param>
        /// <param name="property">property of parent appearance</param>
        public ScrollScaleAppearance(ChartAppearance parent, string property) : base(parent, property)
        {
        }

        #endregion //Constructor
			
        #region Width
				
        private const int WIDTH_DEFAULT = 15;

        /// <summary>
        /// Returns or sets the thickness of the scaling bar.
        /// </summary>
        /// <remarks>
        /// This property expects the thickness (in pixels) of the scaling bar.
        /// </remarks>
        [NotifyParentProperty(true)]
        [DefaultValue(WIDTH_DEFAULT)]
        [LocalizedDescription("SR_241")]
        public int Width
        {
            get
            {
                return sbWidth;
            }
            set
            {
                sbWidth = value;
                // Setters here notify the parent property rather than calling UpdateAll, so this
                // class relies on its parent to refresh.
                this.UpdateParentProperty();
            }
        }
				
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeWidth()
        {
            // The DefaultValue attribute and this check both use WIDTH_DEFAULT, so the designer
            // and this method agree on what is unchanged.
            return this.Width != WIDTH_DEFAULT;
        }

        /// <summary>
        /// Resets the property to it's default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetWidth()
        {
            this.Width = WIDTH_DEFAULT;
        }
        #endregion
			
        #region Height

        private const int HEIGHT_DEFAULT = 10;

        /// <summary>
        /// Returns or sets the height of the scaling bar.
        /// </summary>
        /// <remarks>
        /// This property expects the height (in pixels) of the scaling bar.
        /// </remarks>
        [LocalizedDescription("SR_242")]
        [NotifyParentProperty(true)]
        [DefaultValue(HEIGHT_DEFAULT)]
        public int Height
        {
            get
            {
                return sbHeight;
            }
            set
            {
                sbHeight = value;
                this.UpdateParentProperty();
            }
        }
		
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeHeight()
        {
            return this.Height != HEIGHT_DEFAULT;
        }

        /// <summary>
        /// Resets the property to it's default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetHeight()
        {
            this.Height = HEIGHT_DEFAULT;
        }
    
        #endregion //Height
			
        #region Visible

        private const bool VISIBLE_DEFAULT = false;

        /// <summary>
        /// Returns or sets a boolean value indicating whether the scaling bar is visible.
        /// </summary>
        /// <remarks>
        /// This property expects a boolean value indicating whether the scaling bar is visible.
        /// </remarks>
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_243")]
        [DefaultValue(VISIBLE_DEFAULT)]
        public bool Visible
        {
            get
            {
                return sbVisible;
            }
            set
            {
                sbVisible = value;
                this.UpdateParentProperty();
            }
        }
		
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeVisible()
        {
            return this.Visible != VISIBLE_DEFAULT;
        }

        /// <summary>
        /// Resets the property to it's default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetVisible()
        {
            this.Visible = VISIBLE_DEFAULT;
        }		
            

        #endregion //Visible

        #region Scroll

        /// <summary>
        /// Returns or sets the scroll position of specified Axis in the chart.
        /// </summary>
        /// <remarks>
        /// The Scroll position is a value that can run from <b>0(zero)</b> to <b>1(one)</b> in terms percentage.
        /// This value when set to zero indicates that all the values on the Primary axis are visible.
        /// Similarly, when set to one indicates that none of the values on the Primary axis are visible.
        /// </remarks>
        [LocalizedDescription("SR_262")]
        public virtual double Scroll
        {
            get
            {
                return _Scroll;
            }
					
            set
            {
                // Scroll is a fraction from 0 to 1, both ends inclusive; the check throws before
                // the field changes.
                this.ValidatePropertyDouble("Scroll", value, (double)0, (double)1);

                _Scroll = value;
                this.UpdateParentProperty();
            }
        }
	
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeScroll()
        {
            // Scroll cannot go below 0, so this is true for any non-default value.
            return _Scroll > 0;
        }
		
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void ResetScroll()
        {
            this.Scroll = 0;
        }
        #endregion //Scroll

        #region Scale
        /// <summary>
        /// Returns or sets the minimum and maximum values of the Axis in the chart.
        /// </summary>
        [LocalizedDescription("SR_263")]
        public virtual double Scale
        {
            get
            {
                return _Scale;
            }
					
            set
            {
                // Scale is also a fraction from 0 to 1 inclusive; 1 is the default.
                this.ValidatePropertyDouble("Scale", value, (double)0, (double)1);
													
                _Scale = value;
                UpdateParentProperty();
            }
        }
			
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeScale()
        {
            // Scale cannot exceed 1, so any stored value below 1 counts as changed.
            return _Scale < 1;
        }
		
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void ResetScale()
        {
            this.Scale = 1;
        }
        #endregion //Scale

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Creates a clone of this object.
        /// </summary>
        /// <returns>A ScrollScaleAppearance clone of this object</returns>
        public ScrollScaleAppearance Clone()
        {
            // The clone shares the same parent appearance and property name, so its updates go to
            // the same parent as the original.
            ScrollScaleAppearance clone = new ScrollScaleAppearance(this.parentAppearance, this.appearanceProperty);

            clone.component = this.component;
            clone.Height = this.Height;
            // Scale and Scroll go through their setters, so the range checks run again and each
            // assignment notifies the parent.
            clone.Scale = this.Scale;
            clone.Scroll = this.Scroll;
            clone.Visible = this.Visible;
            clone.Width = this.Width;

            return clone;
        }

        #endregion

        #region ShouldSerialize
        /// <summary>
        /// Determines whether or not this object contains any properties set by the user which deviate
        /// from the object's default values.  This method is mainly intended to exist to solve 
        /// serialization limitations.
        /// </summary>
        /// <returns>True if the object should be persisted for serialization.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerialize()
        {
            return ShouldSerializeScale() || ShouldSerializeScroll() || ShouldSerializeWidth() || this.ShouldSerializeHeight() || ShouldSerializeVisible();
        }
        #endregion
        /// <summary>
        /// Resets all the properties of this object to their default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Reset()
        {
            // Each reset goes through its setter, so the parent is notified once per property.
            ResetScale();
            ResetScroll();
            ResetWidth();
            this.ResetHeight();
            this.ResetVisible();
        }

        private bool sbVisible;
        private double _Scroll;
        private int sbWidth = WIDTH_DEFAULT;
        private int sbHeight = HEIGHT_DEFAULT;
        private double _Scale = 1;
    }
}
