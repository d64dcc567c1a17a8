using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.Annotations;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// The chart engine: lays out border, titles, legend, axes, data layer and annotations into its SceneGraph.
	/// </summary>
	public class ChartCore
	{
		public static Random RANDOM = new Random();
		/// <summary>The colours of the rows (or points) when no colour model is set.</summary>
		internal static readonly Color[] DefaultPalette =
		{
			Color.SteelBlue, Color.OrangeRed, Color.ForestGreen, Color.Goldenrod, Color.MediumPurple,
			Color.Teal, Color.Crimson, Color.SaddleBrown, Color.DarkKhaki, Color.SlateGray
		};

		private readonly IChartComponent component;
		private readonly SceneGraph sceneGraph = new SceneGraph();
		private readonly BorderLayer borderLayer;
		private readonly AnnotationCollection annotations;
		private ChartType chartType = ChartType.ColumnChart;
		private ChartLayer chartLayer;
		private int width;
		private int height;
		private bool dirty = true;
		private readonly Hashtable environment = new Hashtable();
		private Hashtable labelHash = new Hashtable();
		private string dataBindNotCalledMessage = SR.GetString("Win_SR_31");
		private object chartColorModel;
		private readonly AxesAppearance defaultAxes = new AxesAppearance(null);
		private readonly ArrayList scrollScaleBars = new ArrayList();

		/// <summary>Raised while a line's missing values are interpolated; handlers may change the values.</summary>
		public event InterpolateValuesEventHandler InterpolateValues;

		public ChartCore(IChartComponent component)
		{
			this.component = component;
			this.borderLayer = new BorderLayer(component, this);
			this.annotations = new AnnotationCollection(component);
		}

		#region Properties

		public ChartType ChartType
		{
			get { return this.chartType; }
			set
			{
				if (this.chartType != value)
					this.chartLayer = null;
				this.chartType = value;
				this.dirty = true;
			}
		}

		public SceneGraph SceneGraph
		{
			get { return this.sceneGraph; }
		}

		/// <summary>True until DrawChart has laid out the scene for the current settings.</summary>
		public bool Dirty
		{
			get { return this.dirty; }
			set { this.dirty = value; }
		}

		public int Width
		{
			get { return this.width; }
		}

		public int Height
		{
			get { return this.height; }
		}

		/// <summary>The values label formats read (DATA_VALUE, DATA_ROW, ITEM_LABEL ...).</summary>
		public Hashtable Environment
		{
			get { return this.environment; }
		}

		public Hashtable LabelHash
		{
			get { return this.labelHash; }
			set { this.labelHash = value; }
		}

		/// <summary>Shown in place of the chart while it has no data.</summary>
		public string DataBindNotCalledMessage
		{
			get { return this.dataBindNotCalledMessage; }
			set
			{
				this.dataBindNotCalledMessage = value;
				this.dirty = true;
			}
		}

		/// <summary>The palette (Color[]) the layers paint rows and points from; null takes the default palette.</summary>
		public object ChartColorModel
		{
			get { return this.chartColorModel; }
			set
			{
				this.chartColorModel = value;
				this.dirty = true;
			}
		}

		public bool Is3D
		{
			get { return this.chartType.ToString().IndexOf("3D") >= 0; }
		}

		/// <summary>The scroll bars the last DrawChart drew along the axes.</summary>
		internal ArrayList ScrollScaleBars
		{
			get { return this.scrollScaleBars; }
		}

		/// <summary>The annotations drawn over the chart.</summary>
		public AnnotationCollection Annotations
		{
			get { return this.annotations; }
		}

		#endregion

		public void SetSize(int width, int height)
		{
			this.width = width;
			this.height = height;
			this.dirty = true;
		}

		public BorderLayer GetBorderLayer()
		{
			return this.borderLayer;
		}

		/// <summary>The layer of the chart type: a line, histogram or polar layer; null for the types that draw no data.</summary>
		public ChartLayer GetChartLayer()
		{
			if (this.chartLayer == null)
			{
				switch (this.chartType)
				{
					case ChartType.LineChart:
					case ChartType.StackLineChart:
					case ChartType.ColumnLineChart:
					case ChartType.ScatterLineChart:
						this.chartLayer = new LineLayer(this.component, this);
						break;
					case ChartType.HistogramChart:
						this.chartLayer = new HistogramLayer(this.component, this);
						break;
					case ChartType.PolarChart:
						this.chartLayer = new PolarLayer(this.component, this);
						break;
				}
			}
			return this.chartLayer;
		}

		/// <summary>The bounds a layer is clipped to: the plot area, one pixel wider each side so marks on the axis lines are whole.</summary>
		public static Rectangle CorrectChartLayerBounds(Rectangle bounds, AxisAppearance axisX, AxisAppearance axisY, AxisAppearance axisX2, AxisAppearance axisY2)
		{
			bounds.Inflate(1, 1);
			return bounds;
		}

		internal void OnInterpolateValues(InterpolateValuesEventArgs e)
		{
			if (this.InterpolateValues != null)
				this.InterpolateValues(this, e);
		}

		#region DrawChart

		/// <summary>Room a line chart keeps above its top value and right of its last label.</summary>
		private const int LineMargin = 10;

		/// <summary>Lays the chart out into SceneGraph, anew.</summary>
		public void DrawChart()
		{
			this.dirty = false;
			this.sceneGraph.Clear();
			this.environment.Clear();
			this.scrollScaleBars.Clear();

			this.borderLayer.SetAppearance(this.component.GetChartAppearance(ChartAppearanceTypes.Border));
			this.borderLayer.OuterBound = new Rectangle(0, 0, this.width, this.height);
			this.borderLayer.FillSceneGraph(this.sceneGraph);
			Rectangle bounds = this.borderLayer.GetInnerBounds();

			for (ChartAppearanceTypes type = ChartAppearanceTypes.TitleTop; type <= ChartAppearanceTypes.TitleBottom; type++)
				bounds = TitleLayer.Add(this.component, this, this.component.GetChartAppearance(type) as TitleAppearance, bounds, this.sceneGraph);

			ChartLayer layer = this.GetChartLayer();
			IChartData data = this.GetData();
			LegendAppearance legend = this.component.GetChartAppearance(ChartAppearanceTypes.Legend) as LegendAppearance;
			if (legend != null && legend.Visible)
				bounds = LegendLayer.Add(this.component, this, legend, layer, data, bounds, this.sceneGraph);

			CompositeChartAppearance composite = this.component.GetChartAppearance(ChartAppearanceTypes.Composite) as CompositeChartAppearance;
			if (this.chartType == ChartType.Composite && composite != null)
			{
				this.borderLayer.OuterBound = bounds;
				foreach (ChartArea area in composite.ChartAreas)
				{
					if (area.Visible)
						area.FillSceneGraph(this.sceneGraph, this.component, this);
				}
			}
			else if (layer != null)
			{
				layer.OuterBound = bounds;
				if (!(layer is PolarLayer))
					this.DrawDataLayer(layer, data, bounds);
			}
			new AnnotationLayer(this.component, this).FillSceneGraph(this.sceneGraph);
		}

		/// <summary>The data the component's Data appearance (a hybrid's LineData) was bound to, else its series.</summary>
		private IChartData GetData()
		{
			DataAppearance dataApp = this.chartType == ChartType.ColumnLineChart ? ((ColumnLineChartAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).LineData
				: this.chartType == ChartType.ScatterLineChart ? ((ScatterLineAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).LineData
				: this.component.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance;
			if (dataApp != null && dataApp.ChartData != null)
				return NumericColumnsData.Of(dataApp.ChartData);
			SeriesCollection series = this.component.GetChartAppearance(ChartAppearanceTypes.Series) as SeriesCollection;
			return series != null && series.Count > 0 ? series : null;
		}

		private void DrawDataLayer(ChartLayer layer, IChartData data, Rectangle bounds)
		{
			if (data == null)
			{
				this.AddMessage(this.dataBindNotCalledMessage, bounds);
				return;
			}
			layer.Stacked = this.chartType.ToString().IndexOf("Stack") >= 0;
			layer.SetData(data);
			if (!layer.IsDataValid())
			{
				this.AddMessage(layer.GetDataInvalidMessage(), bounds);
				return;
			}

			HistogramLayer histogram = layer as HistogramLayer;
			AxisNumber[] numbers = { AxisNumber.X_Axis, AxisNumber.Y_Axis, AxisNumber.X2_Axis, AxisNumber.Y2_Axis };
			Rectangle plot = bounds;
			foreach (AxisNumber number in numbers)
			{
				int extent = this.IsAxisVisible(number) ? this.GetAxisAppearance(number).Extent : 0;
				if (number == AxisNumber.X_Axis)
					plot.Height -= extent;
				else if (number == AxisNumber.Y_Axis)
					plot = Rectangle.FromLTRB(plot.Left + extent, plot.Top, plot.Right, plot.Bottom);
				else if (number == AxisNumber.X2_Axis)
					plot = Rectangle.FromLTRB(plot.Left, plot.Top + extent, plot.Right, plot.Bottom);
				else
					plot.Width -= extent;
			}
			if (histogram == null)
				plot = Rectangle.FromLTRB(plot.Left, plot.Top + LineMargin, plot.Right - 2 * LineMargin, plot.Bottom);

			bool stringAxis = histogram == null || ((HistogramChartAppearance)histogram.GetAppearance()).ColumnAppearance.StringAxis;
			Axis[] axes = new Axis[numbers.Length];
			for (int i = 0; i < numbers.Length; i++)
			{
				AxisNumber number = numbers[i];
				axes[i] = number == AxisNumber.X_Axis && stringAxis || number == AxisNumber.X2_Axis && histogram == null
					? (Axis)new SetLabelAxis(this.component, this, number, SetLabelAxisType.ContinuousData)
					: new NumericAxis(this.component, this, number, LinearAxisType.NumericData);
				this.PlaceAxis(axes[i], number, bounds, plot);
				layer.Grid[number == AxisNumber.X_Axis ? "X" : number == AxisNumber.Y_Axis ? "Y" : number == AxisNumber.X2_Axis ? "X2" : "Y2"] = axes[i];
			}
			if (this.chartType == ChartType.ColumnLineChart || this.chartType == ChartType.ScatterLineChart)
			{
				layer.Grid["X2"] = axes[0];
				layer.Grid["Y2"] = axes[1];
			}

			if (histogram != null)
			{
				histogram.InitializeChartData();
				axes[0].SetData(histogram.HistogramData);
				if (stringAxis)
					this.SetRange(axes[0], 0d, histogram.Bins.Count);
				else
					this.SetRange(axes[0], histogram.LineMin, histogram.LineMax);
				int most = 0;
				foreach (int count in histogram.Bins.Values)
					most = Math.Max(most, count);
				this.SetRange(axes[1], 0d, most);
				this.SetRange(axes[2], histogram.LineMin, histogram.LineMax);
				this.SetRange(axes[3], 0d, histogram.LinePeak);
			}
			else
			{
				double min, max;
				this.GetValueRange(data, layer, out min, out max);
				for (int i = 0; i < axes.Length; i += 2)
				{
					axes[i].SetData(data);
					this.SetRange(axes[i], 0d, Math.Max(0, data.GetColumnCount() - 1));
					this.SetRange(axes[i + 1], min, max);
				}
			}

			for (int i = 0; i < axes.Length; i++)
			{
				if (this.IsAxisVisible(numbers[i]))
					this.FillAxis(axes[i], bounds, this.sceneGraph);
			}

			GraphicsContext clip = new GraphicsContext();
			clip.SetClipBounds(CorrectChartLayerBounds(plot, null, null, null, null), true);
			this.sceneGraph.Add(clip);
			layer.OuterBound = plot;
			layer.FillSceneGraph(this.sceneGraph);
			GraphicsContext unclip = new GraphicsContext();
			unclip.ResetClip();
			this.sceneGraph.Add(unclip);
		}

		/// <summary>The least and greatest value, with the 0 that NullHandling.Zero plots for a missing one, of the running sums of the rows when stacked; a range of one value is widened by one.</summary>
		private void GetValueRange(IChartData data, ChartLayer layer, out double min, out double max)
		{
			min = data.GetDataMin();
			max = data.GetDataMax();
			LineChartAppearance line = layer.GetAppearance() as LineChartAppearance;
			for (int i = 0; i < data.GetRowCount() && line != null && line.NullHandling == NullHandling.Zero; i++)
			{
				for (int j = 0; j < data.GetColumnCount(); j++)
				{
					if (data.GetObjectValue(i, j) == null)
					{
						min = Math.Min(min, 0);
						max = Math.Max(max, 0);
					}
				}
			}
			if (layer.Stacked)
			{
				StackAppearance stack = this.component.GetChartAppearance(ChartAppearanceTypes.Stack) as StackAppearance;
				min = max = 0;
				for (int j = 0; j < data.GetColumnCount(); j++)
				{
					double sum = 0;
					for (int i = 0; i < data.GetRowCount(); i++)
						sum += data.GetObjectValue(i, j) == null ? 0 : data.GetValue(i, j);
					min = Math.Min(min, sum);
					max = Math.Max(max, sum);
				}
				if (stack != null && stack.StackStyle == StackStyle.Complete)
				{
					min = min < 0 ? -100 : 0;
					max = max > 0 ? 100 : 0;
				}
			}
			if (min == max)
			{
				min -= 1;
				max += 1;
			}
		}

		/// <summary>The component's appearance of an axis, else the core's own default one.</summary>
		private AxisAppearance GetAxisAppearance(AxisNumber number)
		{
			AxisAppearance appearance = this.component.GetChartAppearance(ChartAppearanceTypes.AxisX + (int)number) as AxisAppearance;
			return appearance ?? this.defaultAxes[number];
		}

		/// <summary>False for an axis item whose Visible is off: it takes no room and is not drawn.</summary>
		private bool IsAxisVisible(AxisNumber number)
		{
			AxisItem item = this.GetAxisAppearance(number) as AxisItem;
			return item == null || item.Visible;
		}

		private void PlaceAxis(Axis axis, AxisNumber number, Rectangle bounds, Rectangle plot)
		{
			AxisAppearance appearance = this.GetAxisAppearance(number);
			axis.SetAppearance(appearance);
			axis.OuterBound = bounds;
			bool horizontal = number == AxisNumber.X_Axis || number == AxisNumber.X2_Axis;
			axis.MapMinimum = horizontal ? plot.Left : plot.Bottom;
			axis.MapMaximum = horizontal ? plot.Right : plot.Top;
			axis.span_1 = horizontal ? plot.Top : plot.Left;
			axis.span_2 = horizontal ? plot.Bottom : plot.Right;
			axis.setStyle(Axis.MajorLabelsStyle, appearance.Labels.Visible);
			axis.itemLabelFormat = appearance.Labels.ItemFormatString;
			AxisItem item = appearance as AxisItem;
			if (item != null)
			{
				axis.setStyle(Axis.MajorGridLinesStyle, item.MajorGridLines.Visible);
				axis.setStyle(Axis.MinorGridLinesStyle, item.MinorGridLines.Visible);
				axis.setStyle(Axis.StripLinesStyle, item.StripLines.Visible);
				axis.RulerType = item.NumericAxisType;
				axis.LogBase = item.LogBase;
				axis.LogNegativeHandling = item.LogNegativeHandling;
			}
			int edge = number == AxisNumber.X_Axis ? plot.Bottom : number == AxisNumber.X2_Axis ? plot.Top : number == AxisNumber.Y_Axis ? plot.Left : plot.Right;
			axis.axisLineStart = horizontal ? new Point(plot.Left, edge) : new Point(edge, plot.Bottom);
			axis.axisLineEnd = horizontal ? new Point(plot.Right, edge) : new Point(edge, plot.Top);
		}

		/// <summary>The axis range: the appearance's own when Custom, else the one given; of it, the part the ScrollScale shows.</summary>
		private void SetRange(Axis axis, double min, double max)
		{
			AxisAppearance appearance = (AxisAppearance)axis.GetAppearance();
			if (appearance.RangeType == AxisRangeType.Custom)
			{
				min = appearance.RangeMin;
				max = appearance.RangeMax;
			}
			axis.Minimum = min;
			axis.Maximum = max;
			ShowScrollScale(axis);
		}

		/// <summary>Narrows the axis's range, when it runs between numbers, to the part its ScrollScale shows, its ticks stepped from the range's start.</summary>
		internal static void ShowScrollScale(Axis axis)
		{
			ScrollScaleAppearance shown = ((AxisAppearance)axis.GetAppearance()).ScrollScale;
			if (!(axis.Minimum is double) || !(axis.Maximum is double))
				return;
			double min = (double)axis.Minimum, max = (double)axis.Maximum;
			axis.tickOrigin = min;
			axis.Minimum = min + shown.Scroll * (max - min);
			axis.Maximum = min + (shown.Scroll + shown.Scale) * (max - min);
		}

		/// <summary>Adds the axis to the scene, and when its ScrollScale is visible the scroll bar along it at the outer edge of the bounds.</summary>
		internal void FillAxis(Axis axis, Rectangle bounds, SceneGraph scene)
		{
			axis.FillSceneGraph(scene);
			ScrollScaleAppearance scrollScale = ((AxisAppearance)axis.GetAppearance()).ScrollScale;
			if (scrollScale.Visible)
			{
				ScrollScaleBar bar = new ScrollScaleBar(axis, scrollScale, bounds);
				bar.FillSceneGraph(scene);
				this.scrollScaleBars.Add(bar);
			}
		}

		private void AddMessage(string message, Rectangle bounds)
		{
			LabelStyle style = new LabelStyle();
			style.HorizontalAlign = StringAlignment.Center;
			style.VerticalAlign = StringAlignment.Center;
			Text text = new Text(bounds, message, style);
			text.FitsInBox = false;
			this.sceneGraph.Add(text);
		}

		#endregion
	}
}
