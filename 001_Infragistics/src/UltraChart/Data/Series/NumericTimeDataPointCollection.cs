/*
 * Typed face of DataPointCollection for NumericTimeDataPoint. Add goes through AddPoint, so each
 * add is announced.
 */
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The points of a NumericTimeSeries.
	/// </summary>
	public class NumericTimeDataPointCollection : DataPointCollection
	{
		public NumericTimeDataPointCollection(IChartComponent chartComponent) : base(chartComponent)
		{
		}

		public NumericTimeDataPoint this[int index]
		{
			get { return this.List[index] as NumericTimeDataPoint; }
			set { this.List[index] = value; }
		}

		public int Add(NumericTimeDataPoint point)
		{
			return this.AddPoint(point);
		}

		protected override DataPointCollection OnClone()
		{
			// The copy has no chart and holds clones of each point, not the same objects.
			NumericTimeDataPointCollection clone = new NumericTimeDataPointCollection(null);
			foreach (NumericTimeDataPoint point in this)
				clone.Add((NumericTimeDataPoint)((System.ICloneable)point).Clone());
			return clone;
		}

		protected override object OnAddNew()
		{
			// Add returns the new index, which the indexer turns back into the point.
			return this[this.Add(new NumericTimeDataPoint())];
		}
	}
}
