/*
 * Keeps two settings, Axis and Sort, each with a default, a ShouldSerialize test and a Reset. The
 * setters redraw through UpdateAll, and Reset restores both settings through the property setters.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Base of the funnel and pyramid settings: which dimension carries the values, and the order of the slices.
	/// </summary>
	public class HierarchicalChartAppearance : ChartTypeAppearance
	{
		private HierarchicalChartAxis axis = HierarchicalChartAxis.HeightWithSlopeConstant;
		private SortStyle sort = SortStyle.Descending;

		public HierarchicalChartAppearance(IChartComponent component) : base(component)
		{
		}

		[NotifyParentProperty(true)]
		public virtual HierarchicalChartAxis Axis
		{
			get { return this.axis; }
			set
			{
				this.axis = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Reads the Axis property rather than the field, so a subclass override of Axis decides
		/// what counts as changed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeAxis()
		{
			return this.Axis != HierarchicalChartAxis.HeightWithSlopeConstant;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetAxis()
		{
			this.Axis = HierarchicalChartAxis.HeightWithSlopeConstant;
		}

		[NotifyParentProperty(true)]
		public virtual SortStyle Sort
		{
			get { return this.sort; }
			set
			{
				this.sort = value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeSort()
		{
			return this.Sort != SortStyle.Descending;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetSort()
		{
			this.Sort = SortStyle.Descending;
		}

		/// <summary>
		/// True when either setting differs from its default. With Axis at HeightWithSlopeConstant
		/// and Sort at Descending, it returns false.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeAxis() || this.ShouldSerializeSort();
		}

		/// <summary>
		/// Each reset goes through a setter, so UpdateAll runs once per setting.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetAxis();
			this.ResetSort();
		}
	}
}
