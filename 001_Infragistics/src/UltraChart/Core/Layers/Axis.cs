using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// An axis: maps Minimum..Maximum onto the pixels MapMinimum..MapMaximum and draws its line, tick marks, labels and grid lines.
	/// </summary>
	public abstract class Axis : ChartLayer, IAdvanceAxis
	{
		#region Style flags
		public const int TickPercentageStyle = 4;
		public const int MajorGridLinesStyle = 256;
		public const int MinorGridLinesStyle = 512;
		public const int XAxisStyle = 32768;
		public const int YAxisStyle = 65536;
		public const int MajorLabelsStyle = 262144;
		public const int StripLinesStyle = 2097152;
		#endregion Style flags

		private const int TickLength = 5;
		private const int MaxTicks = 1000;

		private readonly AxisNumber axisNumber;
		private int style = MajorGridLinesStyle | MajorLabelsStyle;
		private object minimum = 0d;
		private object maximum = 1d;
		private double mapMinimum;
		private double mapMaximum;
		private NumericAxisType rulerType;
		private double logBase = 10;
		private Line axisLinePrimitive;

		public string seriesLabelFormat;
		public string itemLabelFormat;
		/// <summary>The pixel range across the axis that its grid lines span.</summary>
		public int span_1;
		public int span_2;
		public Point axisLineStart;
		public Point axisLineEnd;
		/// <summary>The value the ticks are stepped from, when the axis shows part of a longer range; NaN steps them from Minimum.</summary>
		internal double tickOrigin = double.NaN;

		protected Axis(IChartComponent component, ChartCore core, AxisNumber axisNumber)
			: base(component, core)
		{
			this.axisNumber = axisNumber;
		}

		#region Properties
		public AxisNumber AxisNumber
		{
			get { return this.axisNumber; }
		}

		/// <summary>The first layer plotted against this axis.</summary>
		public ChartLayer MainChartLayer { get; set; }

		/// <summary>The appearance of the chart type of MainChartLayer.</summary>
		public ChartAppearance ChartLayerAppearance { get; set; }

		public double LogBase
		{
			get { return this.logBase; }
			set { this.logBase = value; }
		}

		public LogNegativeHandling LogNegativeHandling { get; set; }

		/// <summary>The least value shown: a time on a time axis, else a double (counts given as ints are held as doubles).</summary>
		public object Minimum
		{
			get { return this.minimum; }
			set { this.minimum = AsValue(value); }
		}

		public object Maximum
		{
			get { return this.maximum; }
			set { this.maximum = AsValue(value); }
		}

		private static object AsValue(object value)
		{
			return value == null || value is DateTime ? value : (object)Convert.ToDouble(value);
		}

		public double MapMinimum
		{
			get { return this.mapMinimum; }
			set { this.mapMinimum = value; }
		}

		public double MapMaximum
		{
			get { return this.mapMaximum; }
			set { this.mapMaximum = value; }
		}

		public NumericAxisType RulerType
		{
			get { return this.rulerType; }
			set { this.rulerType = value; }
		}

		public AxisRangeType RangeType
		{
			get
			{
				AxisAppearance appearance = this.GetAppearance() as AxisAppearance;
				return appearance != null ? appearance.RangeType : AxisRangeType.Automatic;
			}
		}

		/// <summary>The value an automatic range starts from.</summary>
		public virtual object Zero
		{
			get { return 0d; }
		}

		/// <summary>The axis line drawn by the last FillSceneGraph.</summary>
		public Primitive AxisLinePrimitive
		{
			get { return this.axisLinePrimitive; }
		}

		private bool Horizontal
		{
			get
			{
				if ((this.style & (XAxisStyle | YAxisStyle)) != 0)
					return (this.style & XAxisStyle) != 0;
				return this.axisNumber == AxisNumber.X_Axis || this.axisNumber == AxisNumber.X2_Axis;
			}
		}
		#endregion Properties

		/// <summary>Turns one of the style flags (grid lines, labels, strip lines, percentage ticks, X or Y) on or off.</summary>
		public void setStyle(int flag, bool on)
		{
			if (on)
				this.style |= flag;
			else
				this.style &= ~flag;
		}

		#region Mapping
		protected virtual double ToDouble(object value)
		{
			if (value is DateTime)
				return ((DateTime)value).Ticks;
			return Convert.ToDouble(value);
		}

		/// <summary>The value as the axis lays it out; a logarithmic axis takes its logarithm.</summary>
		protected virtual double Scale(double value)
		{
			return value;
		}

		public virtual double Map(object value)
		{
			double min = this.Scale(this.ToDouble(this.Minimum));
			double max = this.Scale(this.ToDouble(this.Maximum));
			if (max == min)
				return (this.MapMinimum + this.MapMaximum) / 2;
			return this.MapMinimum + (this.Scale(this.ToDouble(value)) - min) * (this.MapMaximum - this.MapMinimum) / (max - min);
		}

		public bool ItemVisible(object value)
		{
			if (value == null)
				return false;
			double v = this.ToDouble(value);
			double min = this.ToDouble(this.Minimum);
			double max = this.ToDouble(this.Maximum);
			return v >= Math.Min(min, max) && v <= Math.Max(min, max);
		}
		#endregion Mapping

		#region Tick marks
		/// <summary>The tick step: a percentage of the range, the appearance's interval, or a round step about every 50 pixels.</summary>
		public virtual double GetTickInterval()
		{
			double range = Math.Abs(this.ToDouble(this.Maximum) - this.ToDouble(this.Minimum));
			AxisAppearance appearance = this.GetAppearance() as AxisAppearance;
			if (appearance != null)
			{
				if (((this.style & TickPercentageStyle) != 0 || appearance.TickmarkStyle == AxisTickStyle.Percentage) && appearance.TickmarkPercentage > 0)
					return range * appearance.TickmarkPercentage / 100;
				if (appearance.TickmarkStyle == AxisTickStyle.DataInterval && appearance.TickmarkInterval > 0)
					return appearance.TickmarkInterval;
			}
			if (range == 0)
				return 1;
			double raw = range / Math.Max(2, Math.Abs(this.MapMaximum - this.MapMinimum) / 50);
			double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double norm = raw / magnitude;
			return (norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10) * magnitude;
		}

		/// <summary>The values that get a tick mark, a label and a grid line, from Minimum (or the first step from tickOrigin) up to Maximum.</summary>
		protected virtual ArrayList GetTickValues()
		{
			ArrayList ticks = new ArrayList();
			double min = this.ToDouble(this.Minimum);
			double max = this.ToDouble(this.Maximum);
			double step = this.GetTickInterval();
			if (!(step > 0) || double.IsInfinity(min) || double.IsInfinity(max))
				return ticks;
			double first = double.IsNaN(this.tickOrigin) ? min : this.tickOrigin + Math.Ceiling((min - this.tickOrigin) / step - 1e-9) * step;
			for (int i = 0; i < MaxTicks && first + i * step <= max + step * 1e-9; i++)
				ticks.Add(this.TickValue(Math.Round(first + i * step, 10)));
			return ticks;
		}

		/// <summary>A tick position as the value the axis holds (a number, or a time on a time axis).</summary>
		protected virtual object TickValue(double value)
		{
			return value;
		}

		/// <summary>The label of a tick: the value as it is, or the Custom ItemFormat with DATA_VALUE and ITEM_LABEL filled in.</summary>
		protected virtual string GetLabel(object value, int index)
		{
			return this.FormatLabel(value, Convert.ToString(value));
		}

		protected string FormatLabel(object value, string itemLabel)
		{
			AxisAppearance appearance = this.GetAppearance() as AxisAppearance;
			if (appearance == null || appearance.Labels.ItemFormat != AxisItemLabelFormat.Custom)
				return itemLabel;
			Hashtable environment = new Hashtable();
			environment["DATA_VALUE"] = value;
			environment["ITEM_LABEL"] = itemLabel;
			return LabelFormatter.replaceKeywords(environment, this.itemLabelFormat ?? appearance.Labels.ItemFormatString);
		}
		#endregion Tick marks

		#region FillSceneGraph
		/// <summary>Adds strip lines, grid lines, tick marks, labels and the axis line to the scene.</summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			AxisItem item = this.GetAppearance() as AxisItem;
			bool horizontal = this.Horizontal;
			int outward = this.axisNumber == AxisNumber.X_Axis || this.axisNumber == AxisNumber.Y2_Axis ? 1 : -1;
			ArrayList ticks = this.GetTickValues();
			int[] pixels = new int[ticks.Count];
			for (int i = 0; i < ticks.Count; i++)
				pixels[i] = (int)NumericAxis.ConstrainForGdi(this.Map(ticks[i]));

			if ((this.style & StripLinesStyle) != 0)
			{
				for (int i = 0; i + 1 < pixels.Length; i += 2)
				{
					int a = Math.Min(pixels[i], pixels[i + 1]);
					int size = Math.Abs(pixels[i + 1] - pixels[i]);
					Box strip = new Box(horizontal ? new Rectangle(a, this.span_1, size, this.span_2 - this.span_1) : new Rectangle(this.span_1, a, this.span_2 - this.span_1, size));
					strip.PE = new PaintElement(Color.Gray);
					strip.PE.FillOpacity = 32;
					strip.PE.StrokeWidth = 0;
					strip.Layer = this;
					scene.Add(strip);
				}
			}
			if ((this.style & MinorGridLinesStyle) != 0)
			{
				for (int i = 0; i + 1 < pixels.Length; i++)
					scene.Add(this.GridLine((pixels[i] + pixels[i + 1]) / 2, horizontal, item != null ? item.MinorGridLines : null, DefaultConstants.D_AxisMinorGridLineColor));
			}
			LabelStyle labelStyle = new LabelStyle();
			labelStyle.HorizontalAlign = horizontal ? StringAlignment.Center : (outward < 0 ? StringAlignment.Far : StringAlignment.Near);
			labelStyle.VerticalAlign = horizontal ? (outward > 0 ? StringAlignment.Near : StringAlignment.Far) : StringAlignment.Center;
			for (int i = 0; i < pixels.Length; i++)
			{
				int p = pixels[i];
				if ((this.style & MajorGridLinesStyle) != 0)
					scene.Add(this.GridLine(p, horizontal, item != null ? item.MajorGridLines : null, DefaultConstants.D_AxisMajorGridLineColor));
				Point start = horizontal ? new Point(p, this.axisLineStart.Y) : new Point(this.axisLineStart.X, p);
				Point end = horizontal ? new Point(p, start.Y + outward * TickLength) : new Point(start.X + outward * TickLength, p);
				scene.Add(this.NewLine(start, end, Color.Black, 1, null));
				if ((this.style & MajorLabelsStyle) != 0)
				{
					Point at = horizontal ? new Point(p, end.Y + outward * 2) : new Point(end.X + outward * 2, p);
					Text label = new Text(at, this.GetLabel(ticks[i], i), labelStyle);
					label.Layer = this;
					label.Value = ticks[i];
					scene.Add(label);
				}
			}
			this.axisLinePrimitive = this.NewLine(this.axisLineStart, this.axisLineEnd, Color.Black, 1, null);
			scene.Add(this.axisLinePrimitive);
		}

		private Line GridLine(int p, bool horizontal, GridlinesAppearance appearance, Color color)
		{
			Point start = horizontal ? new Point(p, this.span_1) : new Point(this.span_1, p);
			Point end = horizontal ? new Point(p, this.span_2) : new Point(this.span_2, p);
			if (appearance == null)
				return this.NewLine(start, end, color, 1, null);
			LineStyle lineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, appearance.DrawStyle);
			return this.NewLine(start, end, Color.FromArgb(appearance.AlphaLevel, appearance.Color), appearance.Thickness, lineStyle);
		}

		private Line NewLine(Point start, Point end, Color color, int thickness, LineStyle lineStyle)
		{
			Line line = new Line();
			line.p1 = start;
			line.p2 = end;
			line.PE = new PaintElement(color);
			line.PE.Stroke = color;
			line.PE.StrokeWidth = thickness;
			line.lineStyle = lineStyle;
			line.Layer = this;
			return line;
		}
		#endregion FillSceneGraph
	}
}
