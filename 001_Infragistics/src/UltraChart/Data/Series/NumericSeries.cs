/*
 * A series whose points are a NumericDataPointCollection built with the series' chart;
 * ProvidePoints hands that collection to the chart data. A clone copies key, label and visibility,
 * takes a clone of the paint elements, and replaces its points with a deep copy of these.
 */
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A series of numbers.
	/// </summary>
	public class NumericSeries : SeriesBase
	{
		private NumericDataPointCollection points;

		public NumericSeries() : this(null)
		{
		}

		public NumericSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			this.points = new NumericDataPointCollection(chartComponent);
		}

		public NumericDataPointCollection Points
		{
			get { return this.points; }
		}

		public override IProvideDataPoints ProvidePoints()
		{
			return this.points;
		}

		protected override ISeries OnClone()
		{
			NumericSeries clone = new NumericSeries(this.ChartComponent);
			clone.Key = this.Key;
			clone.Label = this.Label;
			clone.Visible = this.Visible;
			clone.SetPEs(this.PEs.Clone());
			clone.points = (NumericDataPointCollection)((System.ICloneable)this.points).Clone();
			return clone;
		}
	}
}
