using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The labels along an axis: whether they show, the data value or a custom format, and the series labels.
	/// </summary>
	public class AxisLabelAppearance : ChartAppearance
	{
		private const string DEFAULT_FORMAT = "<DATA_VALUE:00.##>";
		private bool visible = true;
		private AxisItemLabelFormat itemFormat = AxisItemLabelFormat.DataValue;
		private string itemFormatString = DEFAULT_FORMAT;
		private readonly AxisSeriesLabelAppearance seriesLabels = new AxisSeriesLabelAppearance();

		public AxisLabelAppearance()
		{
			this.seriesLabels.SetParentAppearance(this);
		}

		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>DataValue shows each value as it is; Custom formats it by ItemFormatString.</summary>
		[DefaultValue(AxisItemLabelFormat.DataValue), NotifyParentProperty(true)]
		public AxisItemLabelFormat ItemFormat
		{
			get { return this.itemFormat; }
			set
			{
				this.itemFormat = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(DEFAULT_FORMAT), NotifyParentProperty(true)]
		public string ItemFormatString
		{
			get { return this.itemFormatString; }
			set
			{
				this.itemFormatString = value;
				this.UpdateParentProperty();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AxisSeriesLabelAppearance SeriesLabels
		{
			get { return this.seriesLabels; }
		}
	}
}
