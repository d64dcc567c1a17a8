using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A scale that places its ranges, tick marks, labels and markers by value along its axis and by extent (percent) across it.
	/// </summary>
	public abstract class ExtentGaugeScale : GaugeScale
	{
		#region Private members

		private ScaleRangeCollection _Ranges;
		private ScaleMarkerCollection _Markers;
		private ScaleLabelsAppearance _Labels = new ScaleLabelsAppearance();
		private GaugeScaleTickmarkAppearance _MajorTickmarks = new GaugeScaleTickmarkAppearance(null);
		private GaugeScaleTickmarkAppearance _MinorTickmarks = new GaugeScaleTickmarkAppearance(null);

		#endregion

		#region Constructor

		protected ExtentGaugeScale()
			: base(null)
		{
			this._Ranges = new ScaleRangeCollection(this);
			this._Markers = new ScaleMarkerCollection(this);
			this.Axis = new Axis();
		}

		#endregion

		#region Properties

		public ScaleRangeCollection Ranges
		{
			get { return this._Ranges; }
		}

		public ScaleMarkerCollection Markers
		{
			get { return this._Markers; }
		}

		public ScaleLabelsAppearance Labels
		{
			get { return this._Labels; }
		}

		public GaugeScaleTickmarkAppearance MajorTickmarks
		{
			get { return this._MajorTickmarks; }
		}

		public GaugeScaleTickmarkAppearance MinorTickmarks
		{
			get { return this._MinorTickmarks; }
		}

		#endregion

		#region Methods

		public override GaugeRangeCollection GetRanges()
		{
			return this._Ranges;
		}

		public override GaugeScaleLabelsAppearance GetLabels()
		{
			return this._Labels;
		}

		public override GaugeScaleTickmarkAppearance GetMajorTickmarks()
		{
			return this._MajorTickmarks;
		}

		public override GaugeScaleTickmarkAppearance GetMinorTickmarks()
		{
			return this._MinorTickmarks;
		}

		/// <summary>
		/// The point at a fraction of the way along the scale and an extent (percent) across it.
		/// </summary>
		protected internal abstract PointF GetPoint(Rectangle gaugeBounds, double fraction, double extent);

		/// <summary>
		/// The fraction of the way along the axis at which the value lies, kept within the axis; NaN for no value.
		/// </summary>
		internal double GetFraction(object value)
		{
			Axis axis = this.Axis;
			double fraction = (axis.NumericOf(value) - axis.StartValue) / axis.GetNumericRange();
			return Math.Max(0, Math.Min(1, fraction));
		}

		/// <summary>
		/// A band along the scale between two fractions and across it between two extents.
		/// </summary>
		internal Polygon CreateBand(object element, Rectangle gaugeBounds, double fraction1, double fraction2, double extent1, double extent2)
		{
			Polygon band = new Polygon();
			band.Element = element;
			int steps = Math.Max(1, (int)(Math.Abs(fraction2 - fraction1) * 64));
			for (int i = 0; i <= steps; i++)
				band.Points.Add(this.GetPoint(gaugeBounds, fraction1 + (fraction2 - fraction1) * i / steps, extent1));

			for (int i = steps; i >= 0; i--)
				band.Points.Add(this.GetPoint(gaugeBounds, fraction1 + (fraction2 - fraction1) * i / steps, extent2));

			return band;
		}

		/// <summary>
		/// Adds the ranges, the minor then major tick marks, the labels and the markers.
		/// </summary>
		public override void FillSceneGraph(PrimitiveCollection sceneGraph, Rectangle gaugeBounds)
		{
			for (int i = 0; i < this._Ranges.Count; i++)
			{
				if (this._Ranges[i].Visible)
					this._Ranges[i].FillSceneGraph(sceneGraph, gaugeBounds);
			}

			this.AddTickmarks(sceneGraph, gaugeBounds, this._MinorTickmarks);
			this.AddTickmarks(sceneGraph, gaugeBounds, this._MajorTickmarks);
			foreach (double value in this.GetValues(this._Labels.Frequency, this._Labels.PostInitial, this._Labels.PreTerminal))
				sceneGraph.Add(this.CreateLabel(gaugeBounds, value));

			for (int i = 0; i < this._Markers.Count; i++)
			{
				if (this._Markers[i].Visible)
					this._Markers[i].FillSceneGraph(sceneGraph, gaugeBounds);
			}
		}

		private void AddTickmarks(PrimitiveCollection sceneGraph, Rectangle gaugeBounds, GaugeScaleTickmarkAppearance tickmarks)
		{
			foreach (double value in this.GetValues(tickmarks.Frequency, 0, 0))
			{
				double fraction = this.GetFraction(value);
				Polygon tickmark = new Polygon();
				tickmark.Element = tickmarks;
				tickmark.StrokeElement = tickmarks.StrokeElement;
				tickmark.Points.Add(this.GetPoint(gaugeBounds, fraction, tickmarks.StartExtent));
				tickmark.Points.Add(this.GetPoint(gaugeBounds, fraction, tickmarks.EndExtent));
				sceneGraph.Add(tickmark);
			}
		}

		/// <summary>
		/// The label for the value, centred at the labels' extent; an empty format shows the value.
		/// </summary>
		private Text CreateLabel(Rectangle gaugeBounds, double value)
		{
			string format = this._Labels.FormatString;
			Hashtable keywords = new Hashtable();
			keywords["DATA_VALUE"] = this.Axis.InverseNumericOf(value);
			Text label = new Text();
			label.Element = this._Labels;
			label.BrushElement = this._Labels.BrushElement;
			label.Font = this._Labels.Font;
			label.RotationAngle = this._Labels.RotationAngle;
			label.TextString = LabelFormatter.ReplaceKeywords(this.GaugeComponent, keywords, string.IsNullOrEmpty(format) ? "<DATA_VALUE>" : format);
			SizeF size = Platform.GetStringSizePixels(label.TextString, label.Font);
			PointF center = this.GetPoint(gaugeBounds, this.GetFraction(value), this._Labels.Extent);
			label.Bounds = Rectangle.Round(new RectangleF(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height));
			return label;
		}

		/// <summary>
		/// The values from the axis start (after postInitial) to its end (before preTerminal), one every frequency.
		/// </summary>
		private IEnumerable<double> GetValues(double frequency, double postInitial, double preTerminal)
		{
			if (!(frequency > 0))
				yield break;

			double sign = this.Axis.EndValue >= this.Axis.StartValue ? 1 : -1;
			double first = this.Axis.StartValue + sign * postInitial;
			double last = this.Axis.EndValue - sign * preTerminal;
			int count = (int)Math.Floor((last - first) / (sign * frequency) + 1e-9);
			for (int i = 0; i <= count; i++)
				yield return Math.Round(first + sign * frequency * i, 10);
		}

		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			this._Ranges.SetComponent(gaugeComponent);
			this._Markers.SetComponent(gaugeComponent);
			this._Labels.SetComponent(gaugeComponent);
			this._MajorTickmarks.SetComponent(gaugeComponent);
			this._MinorTickmarks.SetComponent(gaugeComponent);
		}

		/// <summary>
		/// Copies the key, fills, axis, tick marks and labels to the scale, adds clones of the ranges and markers, and returns it.
		/// </summary>
		protected ExtentGaugeScale CopyTo(ExtentGaugeScale scale)
		{
			scale.Key = this.Key;
			scale.Axis = (Axis)this.Axis.OnClone();
			if (this.BrushElement != null)
				scale.BrushElement = (BrushElement)this.BrushElement.OnClone();

			if (this.StrokeElement != null)
				scale.StrokeElement = this.StrokeElement.Clone();

			this._MajorTickmarks.CopyTo(scale._MajorTickmarks);
			this._MinorTickmarks.CopyTo(scale._MinorTickmarks);
			this._Labels.CopyTo(scale._Labels);
			for (int i = 0; i < this._Ranges.Count; i++)
				scale._Ranges.Add((ScaleRange)this._Ranges[i].OnClone());

			for (int i = 0; i < this._Markers.Count; i++)
				scale._Markers.Add((ScaleMarker)this._Markers[i].OnClone());

			return scale;
		}

		#endregion
	}
}
