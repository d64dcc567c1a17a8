using System;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Collection of FourDimensionalNumericDataPoints.
	/// </summary>
	public class FourDimensionalNumericDataPointCollection : DataPointCollection
	{
		
		/// <summary>
		/// Without a component, the collection is not attached to a chart.
		/// </summary>
		public FourDimensionalNumericDataPointCollection() : this(null) {}

		public FourDimensionalNumericDataPointCollection( Infragistics.UltraChart.Resources.IChartComponent component ) : base( component) { }

		/// <summary>
		/// Gets or sets the four dimensional data point at the specified index.
		/// </summary>
		/// <param name="index">
		/// The index of the four dimensional data point in the collection whose value
		/// is to be retrieved or set.
		/// </param>
		/// <returns>
		/// The four dimensional data point in the collection at the specified index.
		/// </returns>
		public FourDimensionalNumericDataPoint this[int index] 
		{
			// Returns null for a stored item of another type.
			get
			{return this.List[index] as FourDimensionalNumericDataPoint; }
			set
			{ this.List[index] = value; }
		}

		/// <summary>
		/// Adds a four dimensional data point to the collection.
		/// </summary>
		/// <param name="point">
		/// The four dimensional data point to be added to the collection of four dimensional data points.
		/// </param>
		/// <returns>The index of the four dimensional data point added to the collection.</returns>
		public int Add(FourDimensionalNumericDataPoint point ) { return AddPoint( point ); }

		#region Clone
        protected override DataPointCollection OnClone()
        {
            return this.Clone();
        }

		public FourDimensionalNumericDataPointCollection Clone()
		{
            FourDimensionalNumericDataPointCollection newList = new FourDimensionalNumericDataPointCollection();
            for (int i = 0; i < this.Count; i++)
            {
                // Goes through ICloneable, not the typed Clone. If the point does not implement
                // it, the result is null, and a null item is added to the copy.
                newList.Add((this[i] as ICloneable).Clone() as FourDimensionalNumericDataPoint);
            }
            return newList;

		}
		#endregion // Clone

        protected override object OnAddNew()
        {
            // Adds a zero-valued point and returns the instance that was stored.
            return this[this.Add(new FourDimensionalNumericDataPoint())];
        }
	}
}
