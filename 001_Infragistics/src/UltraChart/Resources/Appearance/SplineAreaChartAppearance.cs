using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Resources;
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// SplineAreaChartAppearance Class.
	/// </summary>
	public class SplineAreaChartAppearance : AreaChartAppearance
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public SplineAreaChartAppearance():base()
		{	
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="component">The IChartComponent interface to use for host services</param>
		public SplineAreaChartAppearance(IChartComponent component) : base(component)
		{
		}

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
				return splineTension;
			}
			set
			{
				// The range 0 to 0.5 is inclusive, and an invalid value throws before anything is
				// stored.
				ValidatePropertyDouble("SplineTension",value,0.0, 0.5);
				
				splineTension=value;				
				UpdateAll(false, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSplineTension()
		{
			return (splineTension!=0.3f);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSplineTension()
		{
			// Writes the field directly, so no repaint is requested.
			splineTension=0.3f;
		}
		#endregion //SplineTension

		#region ShouldSerialize
		/// <summary>
		/// Determines whether or not this object contains properties set by the user which deviate
		/// from the object's default values.
		/// </summary>
		/// <returns>True if the object should be persisted.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Combines the base check with the tension check, so a changed setting on either side
			// makes this object persist.
			return (base.ShouldSerialize() || ShouldSerializeSplineTension());
		}
		#endregion
		
		private float splineTension = 0.3f;
	}
}
