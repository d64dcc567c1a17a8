using System;
using System.ComponentModel;
namespace Infragistics.UltraChart.Data.Series
{
    /// <summary>
    /// Holds the data source and the label column shared by all series. ExpandableObjectConverter
    /// lets the property grid expand it.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class SeriesDataAppearance : Infragistics.UltraChart.Resources.Appearance.ChartAppearance
    {
        private object _DataSource;

        public SeriesDataAppearance() : this(null) { }

        public SeriesDataAppearance(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent) 
        { }

        /// <summary>
        /// Specifies the data source the series data bindings must use.
        /// </summary>
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(Infragistics.UltraChart.Resources.Editor.SeriesDataSourceConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get
            {
                return this._DataSource;
            }
            set
            {
                this._DataSource = value;
            }
        }

        private string _LabelColumn;

        /// <summary>
        /// Specifices the column in the specified data source for labels.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesStringDataColumnEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
        [DefaultValue(null)]
        [NotifyParentProperty(true)]
        public string LabelColumn
        {
            get
            {
                return this._LabelColumn;
            }
            set
            {
                this._LabelColumn = value;
            }
        }
    }
    /// <summary>
    /// Column names for each candle field. They are used as DataRow indexers, so a name missing
    /// from the table throws while the points are loaded.
    /// </summary>
    public class CandleSeriesDataAppearance : SeriesDataAppearance
    {
        private string _DateColumn;
        private string _OpenColumn;
        private string _HighColumn;
        private string _LowColumn;
        private string _CloseColumn;
        private string _VolumeColumn;

        public CandleSeriesDataAppearance() : this(null) { }

        public CandleSeriesDataAppearance(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent) { }

        /// <summary>
        /// Specifies the DateTimeColumn to be used in a databinding of the current series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string DateColumn
        {
            get
            {
                return this._DateColumn;
            }
            set
            {
                this._DateColumn = value;
            }
        }

        /// <summary>
        /// Specifies the OpenColumn to be used in a databinding of the current series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string OpenColumn
        {
            get
            {
                return this._OpenColumn;
            }
            set
            {
                this._OpenColumn = value;
            }
        }

        



        /// <summary>
        /// Specifies the HighColumn to be used in a databinding of the current series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string HighColumn
        {
            get
            {
                return this._HighColumn;
            }
            set
            {
                this._HighColumn = value;
            }
        }

        /// <summary>
        /// Specifies the LowColumn to be used in a databinding of the current series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string LowColumn
        {
            get
            {
                return this._LowColumn;
            }
            set
            {
                this._LowColumn = value;
            }
        }

        /// <summary>
        /// Specifies the CloseColumn to be used in a databinding of the current series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string CloseColumn
        {
            get
            {
                return this._CloseColumn;
            }
            set
            {
                this._CloseColumn = value;
            }
        }

        /// <summary>
        /// Specifies the VolumeColumn to be used in a databinding of the current series.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string VolumeColumn
        {
            get
            {
                return this._VolumeColumn;
            }
            set
            {
                this._VolumeColumn = value;
            }
        }

        


    }
}
