using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Resources;
using Infragistics.Win.UltraWinChart;
using System;
using System.ComponentModel;
using System.Drawing.Text;

namespace Infragistics.UltraChart.Resources.Appearance
{	
	/// <summary>
	/// Class for skin appearance.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
    public class SkinAppearance : ChartAppearance, ICloneable
	{
		/// <summary>
		/// the constructor
		/// </summary>
		/// <param name="component">the ultrachart object.</param>
		public SkinAppearance(IChartComponent component) : base(component) 
		{
			// Created eagerly so PEs has a collection before any element is added; the getter
			// still rebuilds it if it is null.
			this._PEs = new PaintElementCollection(component);
		}		

		#region ApplyRowWise
				
		/// <summary>
		/// Returns or sets a boolean value indicating whether row-wise rendering is enabled in the chart.
		/// </summary>
		/// <remarks>
		/// This property expects a boolean value indicating whether row-wise rendering is enabled in the chart.
		/// <br/><b>Note:</b> ApplyRowWise is ignored by the BoxPlotChart.
		/// </remarks>
		[LocalizedDescription("SR_268")]
		[DefaultValue( true )]
		public bool ApplyRowWise	
		{
			get
			{
				return this._ApplyRowWise;
			}
			set
			{
				// The field must be set before UpdateAll so the repaint sees the new value.
				this._ApplyRowWise = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determines whether or not this object contains any properties set by the user which deviate
		/// from the object's default values.  This method is mainly intended to exist to solve 
		/// serialization limitations.
		/// </summary>
		/// <returns>True if the object should be persisted for serialization.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeApplyRowWise()
		{
			return (this._ApplyRowWise != true);
		}

        /// <summary>
        /// Resets the value of this property to its default.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetApplyRowWise()
		{
			// Writes the field directly, so no repaint is requested.
			this._ApplyRowWise = true;
		}
		#endregion //ApplyRowWise

        /// <summary>
        /// returns a string description of this property.
        /// </summary>
		public override string ToString()
		{
			// Tests the obsolete array field, not the collection, so the count is shown only while
			// that field is non-null, even if the collection holds elements.
			if(this._PaintElement != null)
				return this.PEs.Count + " - element(s)";

			return "none";
		}

		#region Paint Elements

        #region PEs
		/// <summary>
		/// Returns or sets a collection of PaintElements which are used to fill the various chart elements on the chart.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property expects a collection of <b>PaintElement</b> objects. These objects can either be added in the user interface
		/// or instantiated in code and added to the collection.
		/// </p>
		/// <p class="body">
		/// There are certain special <b>PaintElements</b> that can be entered in the collection so that their effects can be propogated across the entire chart.
		/// The <b>ChartAppearance.PEs</b> collection can contain a <b>PaintElement</b> 
		/// with its <see cref="PaintElement.ElementType"/> set to <b>PaintElementType.ChartBackground</b> to paint the background of the entire chart.
		/// Similarly, another special <b>PaintElement</b> with its 
		/// <see cref="PaintElement.ElementType"/> set to <b>PaintElementType.DataArea</b> in the <b>ChartAppearance.PEs</b> collection will 
		/// result in the entire chart area excluding the legend and the axis names, labels and ticks paint with this element.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraChart.Resources.Appearance.PaintElement"/>
		/// <seealso cref="Infragistics.UltraChart.Resources.Appearance.PaintElementType"/>
		/// <seealso cref="Infragistics.UltraChart.Resources.ChartText"/>
		/// <seealso cref="Infragistics.UltraChart.Resources.Appearance.ChartAppearance"/>
		[LocalizedDescription("SR_269")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Fensarix.Win.UltraChart.v" + Infragistics.UltraChart.Shared.AssemblyVersion.Current + ".Design, Version=" + Infragistics.UltraChart.Shared.AssemblyVersion.Full + ", Culture=neutral, PublicKeyToken=" + Infragistics.UltraChart.Shared.AssemblyVersion.InfragisticsPublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public PaintElementCollection PEs
		{
			get
			{
				// Recreated on demand, so PEs never returns null to callers.
				if(this._PEs == null)					
					this._PEs = new PaintElementCollection(this.component);

				return this._PEs;
			}
		}
		

		private PaintElementCollection _PEs;

		/// <summary>
		/// Determines whether or not this object contains any properties set by the user which deviate
		/// from the object's default values.  This method is mainly intended to exist to solve 
		/// serialization limitations.
		/// </summary>
		/// <returns>True if the object should be persisted for serialization.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePEs()
		{
			// The null test never fails because the getter always returns a collection; only an
			// empty collection counts as default.
			return (PEs != null) && (PEs.Count > 0);
		}

        /// <summary>
        /// Resets this object to its default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPEs()
		{
			// Empties the existing collection rather than replacing it, so references to PEs stay
			// valid.
			PEs.Clear();
		}
        #endregion //PEs

        #region GetElements
        /// <summary>
		/// Returns a collection of PaintElements associated with this SkinAppearance.
		/// </summary>
		/// <returns>PaintElements that are paint specifics in this SkinAppearance.</returns>
		public PaintElementCollection GetElements()
		{
			return this.PEs;
		}
        #endregion //GetElements

		#region PaintElement

        #region PaintElement
		/// <summary>
		/// Returns or sets a collection of PaintElements used to fill the various chart elements.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property expects a collection of <b>PaintElement</b> objects. These objects can either be added in the user interface
		/// or instantiated in code and added to the collection.
		/// </p>
		/// <p class="body">
		/// There are certain special <b>PaintElements</b> that can be entered in the collection so that their effects can be propagated across the entire chart.
		/// The <b>ChartAppearance.PaintElement</b> array can contain a <b>PaintElement</b> 
		/// with its <see cref="PaintElement.ElementType"/> set to <b>PaintElementType.ChartBackground</b> to paint the background of the entire chart.
		/// Similarly, another special <b>PaintElement</b> with its 
		/// <see cref="PaintElement.ElementType"/> set to <b>PaintElementType.DataArea</b> in the <b>ChartAppearance.PaintElement</b> array will 
		/// result in the entire chart area excluding the legend and the axis names, labels and ticks paint with this element.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraChart.Resources.Appearance.PaintElement"/>
		/// <seealso cref="Infragistics.UltraChart.Resources.Appearance.PaintElementType"/>
		/// <seealso cref="Infragistics.UltraChart.Resources.ChartText"/>
		/// <seealso cref="Infragistics.UltraChart.Resources.Appearance.ChartAppearance"/>
		[LocalizedDescription("SR_269")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Obsolete("PaintElement [the array] is obsolete.  Please use PEs [the collection] instead.")]
		public PaintElement[] PaintElement
		{
			get
			{
				return this._PaintElement;
			}

			set
			{
				this._PaintElement = value;

				// The collection is cleared and refilled from the array, so setting the array
				// replaces every element in PEs.
				this.PEs.Clear();

				// A null or empty array simply leaves PEs empty.
				if (value != null && value.Length > 0)
				{
					foreach (PaintElement pe in value)
						this.PEs.Add(pe);
				}

				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePaintElement()
		{
			return (this._PaintElement != null) && (this._PaintElement.Length > 0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPaintElement()
		{
			// Only the array is reset; elements already copied into PEs stay there.
			this._PaintElement = new PaintElement[0];
		}
        #endregion //PaintElement

		private PaintElement[] _PaintElement = new PaintElement[0];
		#endregion //PaintElement

		/// <summary>
		/// Determines whether or not this object contains any properties set by the user which deviate
		/// from the object's default values.  This method is mainly intended to exist to solve 
		/// serialization limitations.
		/// </summary>
		/// <returns>True if the object should be persisted for serialization.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			return ShouldSerializeApplyRowWise() || ShouldSerializePaintElement() || ShouldSerializePEs();
		}
		#endregion //Paint Elements

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Does a copy of this object.
        /// </summary>
        /// <returns>copy of this</returns>
        public SkinAppearance Clone()
        {
            SkinAppearance clone = new SkinAppearance(this.component);
            clone.ApplyRowWise = this.ApplyRowWise;

            // The new object's collection may already hold items, so it is cleared before copying.
            clone.PEs.Clear();

            // The elements themselves are shared between the original and the clone, not copied.
            foreach(PaintElement pe in this.PEs)
                clone.PEs.Add(pe);

            return clone;

        }

        #endregion
		private bool _ApplyRowWise = true;
	}
}
