using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Base of the layers that fill a chart's scene: the data, axes (Grid), bounds and appearance a layer draws with.
	/// </summary>
	public abstract class ChartLayer
	{
		protected internal IChartComponent component;
		protected internal IChartData data;
		protected Rectangle outerBounds;
		protected bool dataIsValid = true;
		private readonly ChartCore core;
		private readonly Hashtable grid = new Hashtable();
		private ChartAppearance appearance;
		private string layerID = "";
		private string path = "";
		private bool stacked;
		private bool emptyValues;
		private NullHandling nullHandling = NullHandling.Zero;
		private object chartColorModel;

		protected ChartLayer(IChartComponent component, ChartCore core)
		{
			this.component = component;
			this.core = core;
		}

		#region Properties

		public IChartComponent ChartComponent
		{
			get { return this.component; }
		}

		public ChartCore ChartCore
		{
			get { return this.core; }
		}

		public ChartCore Core
		{
			get { return this.core; }
		}

		public IChartData ChartData
		{
			get { return this.data; }
		}

		/// <summary>The layer's axes by name: "X", "Y", "X2", "Y2".</summary>
		public Hashtable Grid
		{
			get { return this.grid; }
		}

		public Rectangle OuterBound
		{
			get { return this.outerBounds; }
			set { this.outerBounds = value; }
		}

		public string Path
		{
			get { return this.path; }
			set { this.path = value; }
		}

		public bool Stacked
		{
			get { return this.stacked; }
			set { this.stacked = value; }
		}

		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
			set { this.nullHandling = value; }
		}

		/// <summary>Set while filling the scene when an empty value was plotted.</summary>
		public bool EmptyValues
		{
			get { return this.emptyValues; }
			set { this.emptyValues = value; }
		}

		/// <summary>The palette (Color[]) the layer's paint elements come from; the core's when not set.</summary>
		public object ChartColorModel
		{
			get { return this.chartColorModel ?? (this.core != null ? this.core.ChartColorModel : null); }
			set { this.chartColorModel = value; }
		}

		public virtual string LayerID
		{
			get { return this.layerID; }
			set { this.layerID = value; }
		}

		#endregion

		#region Data and appearance

		public virtual void SetData(IChartData data)
		{
			this.data = data;
		}

		public void SetAppearance(ChartAppearance appearance)
		{
			this.appearance = appearance;
		}

		public virtual ChartAppearance GetAppearance()
		{
			return this.appearance;
		}

		/// <summary>Whether the data can be drawn by this layer; GetDataInvalidMessage tells why not.</summary>
		public bool IsDataValid()
		{
			this.dataIsValid = true;
			this.ValidateDataForChart();
			return this.dataIsValid;
		}

		protected virtual void ValidateDataForChart()
		{
			if (this.data == null || this.data.GetRowCount() == 0 || this.data.GetColumnCount() == 0)
				this.dataIsValid = false;
		}

		public virtual string GetDataInvalidMessage()
		{
			return string.Empty;
		}

		public virtual void FillSceneGraph(SceneGraph scene)
		{
		}

		#endregion

		#region Paint elements

		public PaintElement GetPE(Primitive primitive, IDataPoint point, ISeries series)
		{
			return this.GetPE(primitive, point, series, false);
		}

		/// <summary>
		/// The series' paint elements, else the point's, else a palette colour (a row's for lines, a point's for series points).
		/// </summary>
		public PaintElement GetPE(Primitive primitive, IDataPoint point, ISeries series, bool forLine)
		{
			int index = series != null && !forLine ? primitive.Column : primitive.Row;
			SeriesBase seriesBase = series as SeriesBase;
			if (seriesBase != null && seriesBase.PEs.Count > 0)
				return (PaintElement)((IList)seriesBase.PEs)[index % seriesBase.PEs.Count];

			DataPointBase pointBase = point as DataPointBase;
			if (pointBase != null && pointBase.PE != null && !pointBase.PE.Match(new PaintElement()))
				return pointBase.PE;

			Color[] palette = this.ChartColorModel as Color[] ?? ChartCore.DefaultPalette;
			Color color = palette[Math.Abs(index) % palette.Length];
			PaintElement pe = new PaintElement(color);
			if (forLine)
				pe.Stroke = color;
			return pe;
		}

		#endregion

		#region Interpolation

		protected internal virtual InterpolateValuesEventArgs InterpolateValues(PrimitiveCollection primitives, Type type, int arrayWidth)
		{
			double[] positions = new double[primitives.Count];
			for (int i = 0; i < positions.Length; i++)
				positions[i] = ((Primitive)primitives[i]).Column;
			return Interpolate(primitives, type, positions, this);
		}

		/// <summary>Interpolation of points on a time axis: a point's position is its time.</summary>
		internal static InterpolateValuesEventArgs InterpolateNumericTimeValues(PrimitiveCollection primitives, Type type, ChartLayer layer)
		{
			double[] positions = new double[primitives.Count];
			for (int i = 0; i < positions.Length; i++)
			{
				NumericTimeDataPoint point = ((Primitive)primitives[i]).DataPoint as NumericTimeDataPoint;
				positions[i] = point != null ? point.TimeValue.Ticks : ((Primitive)primitives[i]).Column;
			}
			return Interpolate(primitives, type, positions, layer);
		}

		/// <summary>
		/// Fills each missing value linearly from its neighbours by position, then raises the core's InterpolateValues.
		/// </summary>
		private static InterpolateValuesEventArgs Interpolate(PrimitiveCollection primitives, Type type, double[] positions, ChartLayer layer)
		{
			int count = primitives.Count;
			double[] values = new double[count];
			ArrayList nulls = new ArrayList();
			for (int i = 0; i < count; i++)
			{
				DataPoint pt = (DataPoint)primitives[i];
				values[i] = pt.Empty || pt.Value == null ? double.NaN : Convert.ToDouble(pt.Value);
				if (double.IsNaN(values[i]))
					nulls.Add(i);
			}
			foreach (int i in nulls)
			{
				int before = i - 1, after = i + 1;
				while (before >= 0 && double.IsNaN(values[before]))
					before--;
				while (after < count && double.IsNaN(values[after]))
					after++;
				if (before >= 0 && after < count)
					values[i] = values[before] + (values[after] - values[before]) * (positions[i] - positions[before]) / (positions[after] - positions[before]);
			}
			InterpolateValuesEventArgs e = new InterpolateValuesEventArgs(type, values, (int[])nulls.ToArray(typeof(int)));
			if (layer.core != null)
				layer.core.OnInterpolateValues(e);
			return e;
		}

		public PrimitiveCollection InterpolatePrimitives(PrimitiveCollection primitives, Type type)
		{
			return this.InterpolatePrimitives(primitives, type, 1);
		}

		/// <summary>
		/// Places missing points at their interpolated values, dropping those with a neighbour on one side only; they stay Empty.
		/// </summary>
		public PrimitiveCollection InterpolatePrimitives(PrimitiveCollection primitives, Type type, int arrayWidth)
		{
			InterpolateValuesEventArgs e = this.InterpolateValues(primitives, type, arrayWidth);
			PrimitiveCollection result = new PrimitiveCollection();
			DataPoint last = null;
			for (int i = 0; i < primitives.Count; i++)
			{
				DataPoint pt = (DataPoint)primitives[i];
				if (Array.IndexOf(e.NullIndices, i) < 0)
				{
					result.Add(pt);
					last = pt;
					continue;
				}
				DataPoint next = null;
				for (int j = i + 1; j < primitives.Count && next == null; j++)
				{
					if (Array.IndexOf(e.NullIndices, j) < 0)
						next = (DataPoint)primitives[j];
				}
				if (last == null || next == null || double.IsNaN(e.Values[i]))
					continue;

				double a = Convert.ToDouble(last.Value), b = Convert.ToDouble(next.Value);
				double t = (double)(pt.Column - last.Column) / (next.Column - last.Column);
				double u = b != a ? (e.Values[i] - a) / (b - a) : t;
				pt.point = new Point((int)(last.point.X + (next.point.X - last.point.X) * t), (int)(last.point.Y + (next.point.Y - last.point.Y) * u));
				pt.Value = e.Values[i];
				result.Add(pt);
			}
			return result;
		}

		#endregion

		/// <summary>Adds a data label for a point; the layers that label their points override it.</summary>
		protected internal virtual void putText(DataPoint dp, SceneGraph scene, ChartTextAppearance chartTextAppearance)
		{
		}
	}
}
