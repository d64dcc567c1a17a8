/*
 * Holds heat map settings: how null values are treated, the render quality, and a collection of
 * chart text items that points back to this object. The quality setting also fixes numSubsets as
 * its integer enum value, and most setters call UpdateAll(false, true) so the chart refreshes.
 * ShouldSerialize reports true when any of the three settings differs from its default.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win.UltraWinChart;


namespace Infragistics.UltraChart.Resources.Appearance
{
	public class HeatMapChartAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// The component constructor and the RenderQuality setter keep this equal to
		/// (int)renderQuality; the parameterless constructor leaves it at 0.
		/// </summary>
		private int numSubsets;
		private NullHandling nullHandling = NullHandling.Zero;
		private HeatMapRenderQuality renderQuality = HeatMapRenderQuality.LowQuality;

		private ChartTextCollection chartTextAppearance = new ChartTextCollection();

		#region Constructors
		public HeatMapChartAppearance()
		{
			// The collection needs this back-reference, and ResetChartText sets it again on the
			// new collection.
			this.chartTextAppearance.cApp = this;
		}

		public HeatMapChartAppearance(IChartComponent component)
			: base(component)
		{
			this.numSubsets = (int)this.renderQuality;
			this.chartTextAppearance.cApp = this;
		}
		#endregion

		#region NullHandling
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_212")]
		public NullHandling NullHandling
		{
			get
			{
				return this.nullHandling;
			}
			set
			{
				this.nullHandling = value;
				UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNullHandling()
		{
			return nullHandling != NullHandling.Zero;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNullHandling()
		{
			// This writes the field directly, so unlike the setter it triggers no UpdateAll.
			nullHandling = NullHandling.Zero;
		}
		#endregion


		#region Render Quality
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_83")]
		public HeatMapRenderQuality RenderQuality
		{
			get
			{
				return this.renderQuality;
			}
			set
			{
				this.renderQuality = value;
				// This is updated before UpdateAll, so both fields agree when the refresh runs.
				this.numSubsets = (int)this.renderQuality;
				UpdateAll(false, true);
			}
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [LocalizedDescription("SR_283")]
		[NotifyParentProperty(true)]
		public ChartTextCollection ChartText
		{
			get
			{
				return this.chartTextAppearance;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartText()
		{
			if (this.chartTextAppearance.Count > 0)
				return true;

			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetChartText() 
		{ 
			// A fresh collection replaces the old one instead of clearing it, so a reference
			// obtained earlier from ChartText is not the one used afterwards.
			this.chartTextAppearance = new ChartTextCollection(); 
			this.chartTextAppearance.cApp = this;
			UpdateAll(false, true);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRenderQuality()
		{
			return renderQuality != HeatMapRenderQuality.LowQuality;

		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetRenderQuality()
		{
			// This uses the property, so numSubsets and UpdateAll follow, unlike
			// ResetNullHandling.
			this.RenderQuality = HeatMapRenderQuality.LowQuality;
		}
		#endregion

		#region ShouldSerialize
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return ShouldSerializeChartText()
				|| ShouldSerializeNullHandling()
				|| ShouldSerializeRenderQuality();				
		}
		#endregion
	}
}
