using System;
using System.ComponentModel;

using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// SplineAreaChart3DAppearance Class.
	/// </summary>
	public class SplineAreaChart3DAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public SplineAreaChart3DAppearance():this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">The IChartComponent interface to use for host services</param>
		public SplineAreaChart3DAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}

		#region Flatness

        /// <summary>
        /// Returns or sets a value used to determine the noise reduction filter
        /// on the surface of the 3D curve.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property returns or sets a value used to determine the noise reduction filter
        /// on the surface of the area surface. Valid values are from 0 to 1. Larger values produce a flatter 
        /// output and smaller values produce a smoother output which will increase the rendering time.</p>
        /// </remarks>
        [NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DefaultValue(0.1f)]
		public virtual float Flatness
		{
			get
			{
				return _Flatness;
			}

			set
			{				
				// Valid from 0 to 1 inclusive; the check throws before the field changes.
				this.ValidatePropertyDouble("Flatness", value, (double)0, (double)1);
				
				this._Flatness = value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFlatness()
		{
			// The DefaultValue attribute and this method both use 0.1f.
			return this.Flatness != 0.1f;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetFlatness()
		{
			this.Flatness = 0.1f;
		}

		#endregion

		#region ShouldSerialize
				
		/// <summary>
		/// Returns true if any of the values are set to a non-default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{			
			// Repeats the Flatness check directly instead of calling ShouldSerializeFlatness, so
			// an override of that method is not consulted here.
			return this.Flatness != 0.1f;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Reset()
		{
			// Goes through the setter, so the reset also triggers UpdateAll.
			this.Flatness = 0.1f;
		}

		#endregion

		float _Flatness = 0.1f;
	}
}
