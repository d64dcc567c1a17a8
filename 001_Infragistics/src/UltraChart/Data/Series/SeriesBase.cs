using System;
using System.Collections;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Base of the series: key, label, visibility, paint elements, and binding its points to a data source.
	/// </summary>
	public abstract class SeriesBase : ISeries, ICloneable
	{
		private IChartComponent chartComponent;
		private string key = "";
		private string label = "";
		private bool visible = true;
		private PaintElementCollection pes;

		protected SeriesBase(IChartComponent chartComponent)
		{
			this.chartComponent = chartComponent;
			this.pes = new PaintElementCollection(chartComponent);
		}

		public IChartComponent ChartComponent
		{
			get { return this.chartComponent; }
			set
			{
				this.chartComponent = value;
				this.pes.ChartComponent = value;
				DataPointCollection points = this.ProvidePoints() as DataPointCollection;
				if (points != null)
					points.SetComponent(value);
			}
		}

		/// <summary>Names the series for lookups such as hit tests.</summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		public string Label
		{
			get { return this.label; }
			set
			{
				this.label = value;
				if (this.chartComponent != null)
					this.chartComponent.Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		/// <summary>The paint elements of the series' points.</summary>
		public PaintElementCollection PEs
		{
			get { return this.pes; }
		}

		public void SetPEs(PaintElementCollection pes)
		{
			this.pes = pes;
		}

		public abstract IProvideDataPoints ProvidePoints();

		public IProvideDataPoints GetPoints()
		{
			return this.ProvidePoints();
		}

		/// <summary>The series' own data source settings; null when it has none.</summary>
		protected virtual SeriesDataAppearance GetDataAppearance()
		{
			return null;
		}

		/// <summary>
		/// Replaces the points read from the data source by those it holds now, and redraws.
		/// </summary>
		public void DataBind()
		{
			SeriesDataAppearance data = this.GetDataAppearance();
			if (data == null || data.DataSource == null)
				return;

			IList points = this.ProvidePoints() as IList;
			if (points != null)
			{
				for (int i = points.Count - 1; i >= 0; i--)
				{
					DataPointBase point = points[i] as DataPointBase;
					if (point != null && point.DataBound)
						points.RemoveAt(i);
				}
			}
			this.InitializeData();
			if (this.chartComponent != null)
				this.chartComponent.Invalidate(CacheLevel.LayerLevelCache);
		}

		/// <summary>Reads the points from the data source.</summary>
		protected virtual void InitializeData()
		{
		}

		protected abstract ISeries OnClone();

		object ICloneable.Clone()
		{
			return this.OnClone();
		}
	}
}
