using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the column chart: the gaps between columns and between series, and how missing values are drawn.
	/// </summary>
	public class ColumnChartAppearance : ChartTypeAppearance
	{
		private int columnSpacing;
		private int seriesSpacing = 1;
		private NullHandling nullHandling = NullHandling.Zero;

		public ColumnChartAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>Gap between neighbouring columns, in column widths.</summary>
		[DefaultValue(0), NotifyParentProperty(true)]
		public int ColumnSpacing
		{
			get { return this.columnSpacing; }
			set
			{
				this.ValidatePropertyInt("ColumnSpacing", value, 0, 10);
				this.columnSpacing = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>Gap between the groups of columns of neighbouring series, in column widths.</summary>
		[DefaultValue(1), NotifyParentProperty(true)]
		public int SeriesSpacing
		{
			get { return this.seriesSpacing; }
			set
			{
				this.ValidatePropertyInt("SeriesSpacing", value, 0, 10);
				this.seriesSpacing = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(NullHandling.Zero), NotifyParentProperty(true)]
		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
			set
			{
				this.nullHandling = value;
				this.UpdateAll(false, true);
			}
		}

		public void ResetColumnSpacing()
		{
			this.ColumnSpacing = 0;
		}

		public void ResetSeriesSpacing()
		{
			this.SeriesSpacing = 1;
		}

		public void ResetNullHandling()
		{
			this.NullHandling = NullHandling.Zero;
		}

		public override bool ShouldSerialize()
		{
			return this.columnSpacing != 0 || this.seriesSpacing != 1 || this.nullHandling != NullHandling.Zero;
		}
	}
}
