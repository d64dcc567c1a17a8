/*
 * Appearance settings for a pyramid chart that override the base Axis and Sort properties with
 * their own backing fields and their own defaults, HeightWithSlopeConstant and Ascending. Each
 * setter stores the value and calls UpdateAll(false, true). The ShouldSerialize and Reset
 * overrides compare against and restore those same defaults, which must stay equal to the
 * DefaultValue attributes.
 */
using System;
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	public class PyramidChartAppearance:HierarchicalChartAppearance
	{
		/// <summary>
		/// The Axis override reads and writes this field without calling base, so the value used
		/// for this chart is held here.
		/// </summary>
		private HierarchicalChartAxis _Axis = HierarchicalChartAxis.HeightWithSlopeConstant;
		private SortStyle _Sort = SortStyle.Ascending;

		public PyramidChartAppearance()
			:this(null)
		{
        }

		public PyramidChartAppearance(IChartComponent chartComponent)
			:base(chartComponent)
		{
        }

        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_20062_26")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)] 
        [DefaultValue(HierarchicalChartAxis.HeightWithSlopeConstant)]
        public override HierarchicalChartAxis Axis
        {
            get { return this._Axis; }
            set
            {
                // No check is made, so any value of the enum type, including an integer cast to
                // it, is stored.
                this._Axis = value;
                this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool ShouldSerializeAxis()
		{
			// Saved only when it differs from HeightWithSlopeConstant, the same value as the
			// DefaultValue attribute and ResetAxis.
			return this.Axis != HierarchicalChartAxis.HeightWithSlopeConstant;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ResetAxis()
		{
            this.Axis = HierarchicalChartAxis.HeightWithSlopeConstant;
		}

        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_20062_25")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(SortStyle.Ascending)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)] 
        public override SortStyle Sort
        {
            get { return this._Sort; }
            set
            {
                // Like Axis, stored without validation and followed by a refresh.
                this._Sort = value;
                this.UpdateAll(false, true);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool ShouldSerializeSort()
        {
            // Saved only when it differs from Ascending; keep this in step with the DefaultValue
            // attribute and ResetSort.
            return this.Sort != SortStyle.Ascending;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ResetSort()
        {
            this.Sort = SortStyle.Ascending;
        }
    }
}
