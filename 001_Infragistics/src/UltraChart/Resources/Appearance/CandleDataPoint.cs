using System;

namespace Infragistics.UltraChart.Resources.Appearance
{
   /// <summary>
   /// One candle. The constructor's parameter order is open, close, high, low, which differs from
   /// the order the series loads them: open, low, high, close.
   /// </summary>
   public class CandleDataPoint : DataPointBase
    {
       DateTime _Date;
       double _Open;
       double _Close;
       double _High;
       double _Low;
       double _Volume;

       /// <summary>
       /// Starts as a non-empty point at the current time with every value at 0.
       /// </summary>
       public CandleDataPoint() : this(DateTime.Now, 0, 0, 0, 0, 0, "", false) { }

       
       /// <summary>
       /// Nothing checks that low is at most high or that volume is non-negative.
       /// </summary>
       public CandleDataPoint(DateTime date, double open, double close, double high, double low, double volume, string label, bool empty)
           : base(label, empty)
       {
           this.Date = date;
           this.Open = open;
           this.Close = close;
           this.High = high;
           this.Low = low;
           this.Volume = volume;
       }

       /// <summary>
       ///  Date for this point.
       /// </summary>
       [LocalizedDescription("SR_20053_45")]
       public DateTime Date
       {
           get
           {
               return this._Date;
           }
           set
           {
               this._Date = value;
           }
       }
       /// <summary>
       /// Open price for the date in this point.
       /// </summary>
       [LocalizedDescription("SR_20053_46")]
       public double Open
       {
           get
           {
               return this._Open;
           }
           set
           {
               this._Open = value;
           }
       }
       /// <summary>
       /// Close price for the date in this point.
       /// </summary>
       [LocalizedDescription("SR_20053_47")]
       public double Close
       {
           get
           {
               return this._Close;
           }
           set
           {
               this._Close = value;
           }
       }
       /// <summary>
       /// High price for the date in this point.
       /// </summary>
       [LocalizedDescription("SR_20053_48")]
       public double High
       {
           get
           {
               return this._High;
           }
           set
           {
               this._High = value;
           }
       }
       /// <summary>
       /// Low price for the date in this point.
       /// </summary>
       [LocalizedDescription("SR_20053_49")]
       public double Low
       {
           get
           {
               return this._Low;
           }
           set
           {
               this._Low = value;
           }
       }
       /// <summary>
       /// Volume for the date in this point.
       /// </summary>
       [LocalizedDescription("SR_20053_50")]
       public double Volume
       {
           get
           {
               return this._Volume;
           }
           set
           {
               this._Volume = value;
           }
       }

       public CandleDataPoint Clone()
       {
           // Label and Empty are passed to the constructor so the copy keeps them.
           // PE must not be null, or this throws.
           return new CandleDataPoint(this.Date, this.Open, this.Close, this.High, this.Low, this.Volume, this.Label, this.Empty)
               {
                   DataBound = this.DataBound,
                   Date = this.Date,
                   Open = this.Open,
                   Close = this.Close,
                   High = this.High,
                   Low = this.Low,
                   Volume = this.Volume,
                   PE = this.PE.Clone()
               };
       }

       protected override DataPointBase OnClone()
       {
           return this.Clone();
       }

    }
}
