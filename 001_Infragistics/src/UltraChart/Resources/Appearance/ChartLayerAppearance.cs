using System.ComponentModel;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A layer of a composite chart: its chart type, chart area, series and the axes it is plotted on.
	/// </summary>
	[TypeConverter(typeof(ChartCollectionObjectConverter))]
	public class ChartLayerAppearance : ChartAppearance
	{
		private readonly SeriesCollection series;
		private ChartLayer chartLayer;
		private bool visible = true;

		public ChartLayerAppearance() : this(null)
		{
		}

		public ChartLayerAppearance(IChartComponent component) : base(component)
		{
			this.series = new SeriesCollection(component);
		}

		public string Key { get; set; }

		public ChartType ChartType { get; set; }

		public ChartArea ChartArea { get; set; }

		/// <summary>The series this layer draws, a subset of the chart's series.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public SeriesCollection Series
		{
			get { return this.series; }
		}

		public bool SwapRowsAndColumns { get; set; }

		[DefaultValue(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.UpdateAll(false, true);
			}
		}

		public AxisItem AxisX { get; set; }

		public AxisItem AxisY { get; set; }

		public AxisItem AxisY2 { get; set; }

		/// <summary>The key of the chart area's axis that becomes AxisX when the area is drawn.</summary>
		public string AxisXKey { get; set; }

		public string AxisYKey { get; set; }

		public string AxisY2Key { get; set; }

		/// <summary>The appearance of the layer's chart type; one of that type is made when none is given.</summary>
		public ChartTypeAppearance ChartTypeAppearance { get; set; }

		/// <summary>The layer made by the last CreateChartLayer; null for a chart type that has no layer.</summary>
		[Browsable(false)]
		public ChartLayer ChartLayer
		{
			get { return this.chartLayer; }
		}

		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);
			this.series.SetComponent(component);
		}

		/// <summary>Makes the layer that draws ChartType: a line, histogram or Pareto layer, else none.</summary>
		public void CreateChartLayer(IChartComponent component, ChartCore core)
		{
			switch (this.ChartType)
			{
				case ChartType.LineChart:
				case ChartType.StackLineChart:
					this.chartLayer = new LineLayer(component, core);
					if (this.ChartTypeAppearance == null)
						this.ChartTypeAppearance = new LineChartAppearance(component);
					break;
				case ChartType.HistogramChart:
					this.chartLayer = new HistogramLayer(component, core);
					if (this.ChartTypeAppearance == null)
						this.ChartTypeAppearance = new HistogramChartAppearance(component);
					break;
				case ChartType.ParetoChart:
					this.chartLayer = new ParetoLayer(component, core);
					break;
				default:
					this.chartLayer = null;
					break;
			}
		}

		/// <summary>False, naming the missing axis, when the layer lacks the X or Y axis it is drawn on.</summary>
		public bool AxesValidForLayer(out string message)
		{
			message = this.AxisX == null ? "AxisX" : this.AxisY == null ? "AxisY" : null;
			return message == null;
		}
	}
}
