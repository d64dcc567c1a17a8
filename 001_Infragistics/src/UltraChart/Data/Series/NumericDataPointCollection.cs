/*
 * Typed face of DataPointCollection for NumericDataPoint. Add goes through AddPoint, so each add
 * is announced.
 */
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The points of a NumericSeries.
	/// </summary>
	public class NumericDataPointCollection : DataPointCollection
	{
		public NumericDataPointCollection(IChartComponent chartComponent) : base(chartComponent)
		{
		}

		public NumericDataPoint this[int index]
		{
			get { return this.List[index] as NumericDataPoint; }
			set { this.List[index] = value; }
		}

		public int Add(NumericDataPoint point)
		{
			return this.AddPoint(point);
		}

		protected override DataPointCollection OnClone()
		{
			// The copy has no chart and holds clones of each point, not the same objects.
			NumericDataPointCollection clone = new NumericDataPointCollection(null);
			foreach (NumericDataPoint point in this)
				clone.Add((NumericDataPoint)((System.ICloneable)point).Clone());
			return clone;
		}

		protected override object OnAddNew()
		{
			// Add returns the new index, which the indexer turns back into the point.
			return this[this.Add(new NumericDataPoint())];
		}
	}
}
