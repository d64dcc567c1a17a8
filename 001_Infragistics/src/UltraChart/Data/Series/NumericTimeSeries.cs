/*
 * A series of time and number points held in a NumericTimeDataPointCollection built with the
 * series' chart; ProvidePoints hands it to the chart data. A clone copies key, label and
 * visibility, takes a clone of the paint elements, and replaces its points with a deep copy of
 * these.
 */
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A series of numbers at points in time.
	/// </summary>
	public class NumericTimeSeries : SeriesBase
	{
		private NumericTimeDataPointCollection points;

		public NumericTimeSeries() : this(null)
		{
		}

		public NumericTimeSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			this.points = new NumericTimeDataPointCollection(chartComponent);
		}

		public NumericTimeDataPointCollection Points
		{
			get { return this.points; }
		}

		public override IProvideDataPoints ProvidePoints()
		{
			return this.points;
		}

		protected override ISeries OnClone()
		{
			NumericTimeSeries clone = new NumericTimeSeries(this.ChartComponent);
			clone.Key = this.Key;
			clone.Label = this.Label;
			clone.Visible = this.Visible;
			clone.SetPEs(this.PEs.Clone());
			clone.points = (NumericTimeDataPointCollection)((System.ICloneable)this.points).Clone();
			return clone;
		}
	}
}
