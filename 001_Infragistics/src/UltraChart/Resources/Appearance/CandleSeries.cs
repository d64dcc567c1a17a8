using System;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Data;
using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// A series of price candles. Each point holds a date, open, high, low and close prices, and a
    /// volume.
    /// </summary>
    public class CandleSeries : SeriesBase
    {
        CandleDataPointCollection _Points;
        CandleSeriesDataAppearance _Data;

        protected override SeriesDataAppearance GetDataAppearance()
        {
            return this.Data;
        }

        public CandleSeries() : this(null) { }


        public CandleSeries(IChartComponent chartComponent)
            : base(chartComponent)
        {
            // The collections are created with the chart component. A clone gets a points
            // collection without one.
            this._Points = new CandleDataPointCollection(chartComponent);
            this._Data = new CandleSeriesDataAppearance(chartComponent);
        }

        /// <summary>
        /// Collection of data points to be displayed/drawn on the chart.
        /// </summary>
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("SR_20053_34")]
        public CandleDataPointCollection Points
        {
            get
            {
                return this._Points;
            }
        }

        /// <summary>
        /// Returns the points collection so that the chart host can span the axis.
        /// </summary>
        /// <returns></returns>
        public override IProvideDataPoints ProvidePoints()
        {
            return this.Points;
        }

        public CandleSeries Clone()
        {
            CandleSeries clone = new CandleSeries(this.ChartComponent);
            // Data is shared between this series and the clone, not copied, so changing the
            // bindings on one changes both.
            clone.Data = this.Data;
            clone.Key = this.Key;
            clone.Label = this.Label;
            clone.Visible = this.Visible;
            clone.SetPEs(this.PEs.Clone());
            // Replaces the collection made in the constructor with a deep copy of the points.
            clone._Points = this.Points.Clone();

            return clone;
        }

        protected override ISeries OnClone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Specifies data source and specific bindings for the series.
        /// </summary>
        [Browsable(false)]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CandleSeriesDataAppearance Data
        {
            get
            {
                return this._Data;
            }
            set
            {
               this._Data = value;
            }
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            // Only a DataTable is read. Any other data source adds no points.
            if (this.Data != null && this.Data.DataSource != null && this.Data.DataSource is System.Data.DataTable)
            {
                System.Data.DataTable data = (System.Data.DataTable)this.Data.DataSource;
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    CandleDataPoint point = new CandleDataPoint();
                    // DateTime.Parse uses the current culture and throws on a value it cannot
                    // read, which stops the whole load.
                    point.Date = DateTime.Parse(data.Rows[i][this.Data.DateColumn].ToString());
                    double open = 0;
                    double low = 0;
                    double high = 0;
                    double close = 0;
                    double volume = 0;
                    // With NumberStyles.Any and the current culture, a value that fails to parse
                    // leaves the result at 0 rather than throwing. For example, "1,234.5" gives
                    // 1234.5 under en-US, while "n/a" gives 0.
                    double.TryParse(data.Rows[i][this.Data.OpenColumn].ToString(), System.Globalization.NumberStyles.Any, null, out open);
                    double.TryParse(data.Rows[i][this.Data.LowColumn].ToString(), System.Globalization.NumberStyles.Any, null, out low);
                    double.TryParse(data.Rows[i][this.Data.HighColumn].ToString(), System.Globalization.NumberStyles.Any, null, out high);
                    double.TryParse(data.Rows[i][this.Data.CloseColumn].ToString(), System.Globalization.NumberStyles.Any, null, out close);
                    double.TryParse(data.Rows[i][this.Data.VolumeColumn].ToString(), System.Globalization.NumberStyles.Any, null, out volume);
                    point.Open = open;
                    point.Low = low;
                    point.High = high;
                    point.Close = close;
                    point.Volume = volume;
                    if (!string.IsNullOrEmpty(this.Data.LabelColumn))
                        point.Label = data.Rows[i][this.Data.LabelColumn].ToString();
                    // Marked as bound, so the next DataBind removes it before the rows are read
                    // again.
                    point.DataBound = true;
                    this.Points.Add(point);
                }
            }
        }

        public DateTime GetStartDate()
        {
            // With no points this returns DateTime.MaxValue. GetEndDate likewise returns MinValue.
            DateTime startDate = DateTime.MaxValue;
            foreach (CandleDataPoint point in Points)
            {
                if (startDate.CompareTo(point.Date) > 0)
                    startDate = point.Date;
            }
            return startDate;
        }

        public DateTime GetEndDate()
        {
            DateTime endDate = DateTime.MinValue;
            foreach (CandleDataPoint point in Points)
            {
                if (endDate.CompareTo(point.Date) < 0)
                    endDate = point.Date;
            }
            return endDate;
        }

        public double GetDataMaximumForOpenLowHighClose()
        {
            // An empty series returns Double.MinValue here. The matching minimum returns
            // Double.MaxValue, so the range is inverted and callers must check for it.
            double retVal = Double.MinValue;
            foreach (CandleDataPoint point in Points)
            {
                // All four prices are compared, so the result does not depend on High actually
                // being the largest.
                retVal = Math.Max(retVal, Math.Max(point.Open, Math.Max(point.Low, Math.Max(point.High, point.Close))));
            }
            return retVal;
        }

        public double GetDataMinimumForOpenLowHighClose()
        {
            double retVal = Double.MaxValue;
            foreach (CandleDataPoint point in Points)
            {
                retVal = Math.Min(retVal, Math.Min(point.Open, Math.Min(point.Low, Math.Min(point.High, point.Close))));
            }
            return retVal;
        }

        public double GetDataMaximumForVolume()
        {
            double retVal = Double.MinValue;
            foreach (CandleDataPoint point in Points)
            {
                retVal = Math.Max(retVal, point.Volume);
            }
            return retVal;
        }

        public double GetDataMinimumForVolume()
        {
            double retVal = Double.MaxValue;
            foreach (CandleDataPoint point in Points)
            {
                retVal = Math.Min(retVal, point.Volume);
            }
            return retVal;
        }

        
        /// <summary>
        /// Databinding method for setting the <b>DataSource</b> for the current instance of <b>CandleSeriesDataAppearance</b>.
        /// </summary>
        public void DataBind(DataTable dataTable, string closeColumn, string dateColumn, string highColumn, string lowColumn, string openColumn, string volumeColumn, string labelColumn)
        {
            // Setting the columns only records the bindings. The rows are read when DataBind leads
            // to InitializeData.
            this.Data.DataSource = dataTable;
            this.Data.CloseColumn = closeColumn;
            this.Data.DateColumn = dateColumn;
            this.Data.HighColumn = highColumn;
            this.Data.LowColumn = lowColumn;
            this.Data.OpenColumn = openColumn;
            this.Data.VolumeColumn = volumeColumn;
            this.Data.LabelColumn = labelColumn;
            this.DataBind();
        }

        /// <summary>
        /// Databinds basic chart data appearance to specified columns in the given DataTable.
        /// </summary>
        /// <param name="dataTable">The DataTable to bind.</param>
        /// <param name="closeColumn">The column in the specified data table that represents the close value.</param>
        /// <param name="dateColumn">The column in the specified data table that represents the date.</param>
        /// <param name="highColumn">The column in the specified data table that represents the high value.</param>
        /// <param name="lowColumn">The column in the specified data table that represents the low value.</param>
        /// <param name="openColumn">The column in the specified data table that represents the open value.</param>
        /// <param name="volumeColumn">The column in the specified data table that represents the volume.</param>

        public void DataBind(DataTable dataTable, string closeColumn, string dateColumn, string highColumn, string lowColumn, string openColumn, string volumeColumn)
        {
            
            this.Data.DataSource = dataTable;
            this.Data.CloseColumn = closeColumn;
            this.Data.DateColumn = dateColumn;
            this.Data.HighColumn = highColumn;
            this.Data.LowColumn = lowColumn;
            this.Data.OpenColumn = openColumn;
            this.Data.VolumeColumn = volumeColumn;
            this.DataBind();
        }
        /// <summary>
        /// Databinds basic chart data appearance to specified columns in the given DataSet at the specified index.
        /// </summary>
        /// <param name="dataSet">The DataSet to bind.</param>
        /// <param name="tableIndex">The index of the table within the DataSet to databind.</param>
        /// <param name="closeColumn">The column in the specified data table that represents the close value.</param>
        /// <param name="dateColumn">The column in the specified data table that represents the date.</param>
        /// <param name="highColumn">The column in the specified data table that represents the high value.</param>
        /// <param name="lowColumn">The column in the specified data table that represents the low value.</param>
        /// <param name="openColumn">The column in the specified data table that represents the open value.</param>
        /// <param name="volumeColumn">The column in the specified data table that represents the volume.</param>
        /// <param name="labelColumn">The column in the specified data table that represents the label.</param>
        public void DataBind(DataSet dataSet, int tableIndex, string closeColumn, string dateColumn, string highColumn, string lowColumn, string openColumn, string volumeColumn, string labelColumn)
        {
            // Throws if tableIndex is outside the DataSet's Tables.
            this.Data.DataSource = dataSet.Tables[tableIndex];
            this.Data.CloseColumn = closeColumn;
            this.Data.DateColumn = dateColumn;
            this.Data.HighColumn = highColumn;
            this.Data.LowColumn = lowColumn;
            this.Data.OpenColumn = openColumn;
            this.Data.VolumeColumn = volumeColumn;
            this.Data.LabelColumn = labelColumn;
            this.DataBind();
        }
        /// <summary>
        /// Databinds basic chart data appearance to specified columns in the given DataSet.
        /// </summary>
        /// <param name="dataSet">The DataSet to databind.</param>
        /// <param name="tableIndex">The index of the table within the DataSet to databind.</param>
        /// <param name="closeColumn">The column in the specified data table that represents the close value.</param>
        /// <param name="dateColumn">The column in the specified data table that represents the date.</param>
        /// <param name="highColumn">The column in the specified data table that represents the high value.</param>
        /// <param name="lowColumn">The column in the specified data table that represents the low value.</param>
        /// <param name="openColumn">The column in the specified data table that represents the open value.</param>
        /// <param name="volumeColumn">The column in the specified data table that represents the volume.</param>
        public void DataBind(DataSet dataSet, int tableIndex, string closeColumn, string dateColumn, string highColumn, string lowColumn, string openColumn, string volumeColumn)
        {
            this.Data.DataSource = dataSet.Tables[tableIndex];
            this.Data.CloseColumn = closeColumn;
            this.Data.DateColumn = dateColumn;
            this.Data.HighColumn = highColumn;
            this.Data.LowColumn = lowColumn;
            this.Data.OpenColumn = openColumn;
            this.Data.VolumeColumn = volumeColumn;
            this.DataBind();
        }
        
    }
}
