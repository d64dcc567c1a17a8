using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win.UltraWinChart;


namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Specifies histogram specific chart appearance settings.
	/// </summary>
	/// <remarks>
	/// A histogram chart uses a line chart underneath a column chart. This object
	/// groups together the settings for the underlying column chart and line chart. Actually, the line
	/// can be invisible and a histogram chart will then look very similar to a column chart.
	/// </remarks>
	public class HistogramChartAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// Minus one is the default column index and matches the DefaultValue on ColumnIndex.
		/// </summary>
		internal const int DEFAULT_COLUMNINDEX = -1;

		private HistogramLineAppearance _lineAppearance;

		private HistogramColumnAppearance _columnAppearance;

		private int _columnIndex = DEFAULT_COLUMNINDEX;

		/// <summary>
		/// A null component is passed through to both child appearances.
		/// </summary>
		public HistogramChartAppearance() : this(null)
		{
		}

		public HistogramChartAppearance(IChartComponent component) : base(component)
		{
			this._columnAppearance = new HistogramColumnAppearance(component);
			this._lineAppearance = new HistogramLineAppearance(component);
		}

		/// <summary>
		/// Use this to specify properties pertaining to the underlying histogram column chart.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_20073_2")]
		[NotifyParentProperty(true)]
		public HistogramColumnAppearance ColumnAppearance
		{
			get
			{
				return this._columnAppearance;
			}

			set
			{
				// A null assignment is replaced by a fresh default column appearance, so the
				// property never returns null.
				if (value != null)
				{
					this._columnAppearance = value;
					// A supplied appearance is bound to this chart's component so it updates the
					// same chart.
					this._columnAppearance.SetComponent(this.component);
				}
				else
				{
					this._columnAppearance = new HistogramColumnAppearance(this.component);
				}

				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to specify properties pertaining to the underlying histogram line chart.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_20073_4")]
		[NotifyParentProperty(true)]
		public HistogramLineAppearance LineAppearance
		{
			get
			{
				return this._lineAppearance;
			}

			set
			{
				// As with ColumnAppearance, null becomes a new default line appearance rather than
				// being stored.
				if (value != null)
				{
					this._lineAppearance = value;
					this._lineAppearance.SetComponent(this.component);
				}
				else
				{
					this._lineAppearance = new HistogramLineAppearance(this.component);
				}

				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Use this to specify an index to the currently displayed column. This column's value
		/// will be plotted agains the updating statistical line.
		/// </summary>
		/// <remarks>
		/// By default, the value of this property is HistogramChartAppearance.DEFAULT_COLUMNINDEX.
		/// </remarks>
		[DefaultValue(DEFAULT_COLUMNINDEX)]
		[LocalizedDescription("SR_20073_3")]
		[NotifyParentProperty(true)]
		public int ColumnIndex
		{
			get
			{
				return this._columnIndex;
			}

			set
			{
				// Any value is accepted, with no range check against the number of columns.
				this._columnIndex = value;
				this.UpdateAll(false, true);
			}
		}

		public override bool ShouldSerialize()
		{
			// ColumnIndex is not considered here; only the two child appearances decide
			// serialization.
			return this.ColumnAppearance.ShouldSerialize()
				|| this.LineAppearance.ShouldSerialize();
		}

		public void ResetHistogramChartAppearance()
		{
			// ColumnIndex is left unchanged by this reset.
			this.ColumnAppearance.Reset();
			this.LineAppearance.Reset();
		}

		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			// The component is passed on to both children so they stay bound to the same chart as
			// this object.
			this.LineAppearance.SetComponent(component);
			this.ColumnAppearance.SetComponent(component);
		}
	}
}
