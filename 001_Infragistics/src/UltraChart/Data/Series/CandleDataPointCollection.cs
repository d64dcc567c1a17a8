/*
 * Holds candle points for a series, typed over the base list: the indexer reads and writes the
 * underlying list, Add defers to the base AddPoint, and Clone builds a copy point by point.
 */
using System.Collections.Generic;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
    public class CandleDataPointCollection : DataPointCollection
    {
        public CandleDataPointCollection() : this(null) { }

        public CandleDataPointCollection(Infragistics.UltraChart.Resources.IChartComponent chartComponent)
            : base(chartComponent)
        { }

        public CandleDataPoint this[int index]
        {
            get
            {
                // The as cast yields null, rather than throwing, when the slot holds something
                // other than a candle point.
                return this.List[index] as CandleDataPoint;
            }
            set
            {
                this.List[index] = value;
            }
        }

        public int Add(CandleDataPoint point)
        {
            return this.AddPoint(point);
        }


        #region Clone
        protected override DataPointCollection OnClone()
        {
            return this.Clone();
        }

        public CandleDataPointCollection Clone()
        {
            // The parameterless constructor passes a null chart component, so the copy is not tied
            // to this collection's component.
            CandleDataPointCollection newList = new CandleDataPointCollection();
            for (int i = 0; i < this.Count; i++)
            {
                newList.Add(this[i].Clone());
            }
            return newList;
        }
        #endregion // Clone

        protected override object OnAddNew()
        {
            return this[this.Add(new CandleDataPoint())];
        }
    }
}
