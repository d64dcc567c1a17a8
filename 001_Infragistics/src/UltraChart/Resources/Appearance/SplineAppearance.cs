using System.Drawing.Drawing2D;
using System.ComponentModel;



using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Summary description for SplineAppearance.
	/// </summary>
	public class SplineAppearance : Infragistics.UltraChart.Resources.Appearance.AppearanceHelper
	{
		/// <summary>
            /// Constructor.
		/// </summary>
		public SplineAppearance():this(null)
		{			
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">The IChartComponent interface to use for host services</param>
		public SplineAppearance(IChartComponent chartComponent)
		{
			this.component = chartComponent;
		}

		internal SplineAppearance(ChartAppearance parent, string property) : base(parent, property)
		{
			
		}

		#region Thickness

		/// <summary>
		/// Returns or set the (int) value of a Spline Thickness. When set to 0, spline is invisible, A Spline thickness
		/// that is negative is invalid.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_0")]
		public int Thickness
		{
			get
			{
				return this.lineThickness;
			}
			set
			{	
				// Thickness must be between 0 and 100 inclusive; 0 keeps the spline but draws
				// nothing.
				ValidatePropertyInt("Thickness",value,0,100);

				this.lineThickness = value;
				// Passes true as the first argument, unlike the chart-type appearances;
				// UpdateParentProperty has to follow it.
				UpdateAll(true, true);
				UpdateParentProperty();//this must be after UpdateAll.
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeThickness()
		{
			// Must match the field initialiser of 3.
			return (this.lineThickness != 3);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetThickness()
		{
			this.Thickness = 3;
		}

		#endregion //Thickness

		#region DrawStyle

		/// <summary>
		/// Set the SplineDrawStyle. Controls how the spline is rendered (dotted, dashed, solid).
		/// </summary>
		[LocalizedDescription("SR_3")]
		[NotifyParentProperty(true)]
		public LineDrawStyle DrawStyle
		{
			get
			{
				return this.drawStyle;
			}
			set
			{
				this.drawStyle = value;
				UpdateAll(true, true);
				UpdateParentProperty();//this must be after UpdateAll.
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDrawStyle()
		{
			// The field has no initialiser, so Solid is the default only if it is the enum's zero
			// value.
			return (this.drawStyle != LineDrawStyle.Solid);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDrawStyle()
		{
			this.DrawStyle = LineDrawStyle.Solid;
		}
		#endregion //DrawStyle

		#region SplineTension

		/// <summary>
		/// Set the Chart Spline Tension Parameter. Only 0 to 0.5, inclusive, are valid values. Other values will throw an exception.
		/// Returns the float that is deifned by the Spline Tension.
		/// What this really means: is a spline curves control point is no longer in the middle of two points, it is move out the
		/// length defined by the tension.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_213")]
		public float SplineTension
		{
			get
			{
				return this.splineTension;
			}
			set
			{
				ValidatePropertyDouble("SplineTension",value,0.0, 0.5);

				this.splineTension = value;
				UpdateAll(true, true);
				UpdateParentProperty();//this must be after UpdateAll.
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSplineTension()
		{
			return (this.splineTension != 0.3f);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSplineTension()
		{
			// Writes the field directly, so no update or parent notification happens.
			this.splineTension = 0.3f;
		}
		#endregion //SplineTension

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			return ShouldSerializeDrawStyle() || ShouldSerializeThickness() || ShouldSerializeSplineTension() || ShouldSerializeResolution();
		}

		#region Resolution

        /// <summary>
        /// Returns or sets a double value specifying the resolution of the spline.
        /// </summary>
        /// <remarks>
        /// <p class="body">Resolution defines the step of new spline points evaluation. The smaller the Resolution value, the smoother the spline. 
        /// Smaller values could lead to a performance decrease.</p>
        /// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_383")]
		public double Resolution
		{
			get {return this.resolution;}
			set
			{
				// Setting the current value again is skipped, so no validation or update runs.
				if (value != this.resolution)
				{
					// Any non-negative value passes; 0 is the stored default.
					ValidatePropertyDouble("Resolution", value, 0, double.MaxValue );

					this.resolution = value;
					this.UpdateAll(true,true);
					this.UpdateParentProperty();
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeResolution()
		{
			return resolution != 0;
		}

        /// <summary>
        /// Resets the serialization state of this property.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetResolution()
		{
			// Writes the field directly, so the parent is not notified.
			this.resolution = 0;
		}

		#endregion //Resolution

		private Infragistics.UltraChart.Shared.Styles.LineDrawStyle drawStyle;
		private int lineThickness = 3;
		private float splineTension = 0.3f;
		private double resolution = 0.0;
	}
}
