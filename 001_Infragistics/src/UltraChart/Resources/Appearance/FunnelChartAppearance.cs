using System;
using Infragistics.UltraChart.Shared.Styles;
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// FunnelChartAppearance
	/// </summary>
	public class FunnelChartAppearance:HierarchicalChartAppearance
	{
		/// <summary>
		/// These defaults must equal the DefaultValue attributes and the ShouldSerialize and Reset
		/// literals (.1 and 1.0). A mismatch makes the designer persist or reset wrongly.
		/// </summary>
		private double _RadiusMin=.1d;
		private double _RadiusMax=1.0d;

		/// <summary>
		/// Constructor
		/// </summary>
		public FunnelChartAppearance()
			:this(null)
		{}

		/// <summary>
		/// FunnelChartAppearance
		/// </summary>
		public FunnelChartAppearance(IChartComponent chartComponent)
			:base(chartComponent)
		{}

        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_20062_27")]
		[DefaultValue(.1d)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)] 
        public virtual double RadiusMin
        {
			get
			{
				return this._RadiusMin;
			}

			set
			{
				// Both radii are fractions from 0 to 1. The value is checked before it is stored,
				// so an out-of-range value never reaches the field or UpdateAll.
				this.ValidatePropertyDouble("RadiusMin", value, 0d, 1d);
				this._RadiusMin = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determines if the minimum radius should be saved
		/// </summary>
		/// <returns>true if not default, otherwise returns false</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeRadiusMin()
		{
			// This is an exact double comparison. It works because the default is only ever
			// assigned from the same literal.
			return this.RadiusMin != .1d;
		}

		/// <summary>
		/// Resets the minimum radius to the default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetRadiusMin()
		{
			this.RadiusMin = .1d;
		}

        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_20062_28")]
		[DefaultValue(1d)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)] 
        public virtual double RadiusMax
        {
			get
			{
				return this._RadiusMax;
			}

			set
			{
				// This uses the same 0 to 1 range as RadiusMin. Each bound is checked on its own.
				this.ValidatePropertyDouble("RadiusMax", value, 0d, 1d);
				this._RadiusMax = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determines if the maximum radius should be saved
		/// </summary>
		/// <returns>true if not default, otherwise returns false</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeRadiusMax()
		{
			return this.RadiusMax != 1d;
		}

		/// <summary>
		/// Resets the maximum radius to the default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetRadiusMax()
		{
			this.RadiusMax = 1d;
		}

		/// <summary>
		/// ShouldSerialize
		/// </summary>
		public override bool ShouldSerialize()
		{
			// The appearance is persisted if the base or either radius differs from its default.
			return base.ShouldSerialize() || this.ShouldSerializeRadiusMax()||this.ShouldSerializeRadiusMin();
		}

		/// <summary>
		/// Reset
		/// </summary>
		public override void Reset()
		{
			// The base settings are reset first, then the two radii. Each reset goes through its
			// setter, so each one triggers UpdateAll.
			base.Reset ();
			this.ResetRadiusMax();
			this.ResetRadiusMin();
		}
	}
}
