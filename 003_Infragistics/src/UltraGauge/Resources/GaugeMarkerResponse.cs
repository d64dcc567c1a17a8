using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a way of simulating response.
	/// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "We are not using the Dispose pattern here.")]
	public class GaugeMarkerResponse : GaugeAppearanceObject
	{
        #region Private Members

        private bool _Enabled;
        private TimeSpan _RefreshRate = new TimeSpan(0,0,0,0,100);
        private TimeSpan _ResponseTime = new TimeSpan(0,0,1);
        private double _StaticGain = 1.0;
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread and can invalidate the control directly.
        /// </summary>
        private Timer _Timer = new Timer();
        private Stopwatch _StopWatch = new Stopwatch();
        private object _PreviousValue;
        private object _NextValue;
        private IHaveAxis _AxisProvider;
        #endregion Private Members

        /// <summary>
        /// Creates a new GaugeMarkerResponse.
        /// </summary>
		public GaugeMarkerResponse() : this(null, null)
        {
        }

		/// <summary>
		/// Creates a new GaugeMarkerResponse.
		/// </summary>
        /// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
        /// <param name="axisProvider">The object that provides the axis the marker moves along.</param>
		public GaugeMarkerResponse(IGaugeComponent gaugeComponent,IHaveAxis axisProvider) : base(gaugeComponent)
        {
            // The handler is subscribed for the life of this object and is never removed.
            this.Timer.Tick += new EventHandler(Timer_Tick);
            this.AxisProvider = axisProvider;
		}

        #region Methods
        /// <summary>
        /// Returns the current (intermediate) value of the associated marker. This value changes over time when
        /// <seealso cref="GaugeMarker.Response">marker response</seealso> is used.
        /// </summary>
        /// <returns>Current value of the marker. Returns null of the marker response is not used.</returns>
        public object GetCurrentValue( )
        {
            // While gliding, this is the intermediate value. Before any value has been set it is
            // null.
            return this.PreviousValue;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // This line assumes an axis provider is present. The timer only starts after a second
            // value is set.
            Axis axis = this.AxisProvider.GetAxis();
            if (axis != null)
            {
                double n1 = axis.NumericOf(this.PreviousValue);
                double n2 = axis.NumericOf(this.NextValue);
                // The travel distance divided by the axis range. For example, going from 20 to 70
                // on a 0 to 100 axis gives 0.5.
                double speed = (n2 - n1) / axis.GetNumericRange();
                // This time constant grows with the distance. With the defaults of a 1 second
                // response time and a 100 millisecond refresh, it is 1e7 × 50 × |speed| ticks. For
                // a speed of 0.5, that is 2.5e8 ticks.
                double time = (this.ResponseTime.Ticks * (this.ResponseTime.Ticks / this.RefreshRate.Ticks / 2.0)) * Math.Abs(speed);
                double att = Math.Exp((-this.StopWatch.Elapsed.Ticks / time));
                // An exponential step toward StaticGain × target. If StaticGain is not 1, the
                // marker settles away from the target itself.
                n1 = att * (n1 - this.StaticGain*n2) + this.StaticGain*n2;

                this.PreviousValue = axis.InverseNumericOf( n1 );

                // An exact equality test: the timer stops only when the result reaches StaticGain × n2 in full.
                if (n1 == this.StaticGain*n2)
                {
                    this.Timer.Stop();
                    this.StopWatch.Stop();
                    this.StopWatch.Reset();
                }
                this.Invalidate();
            }
            
        }

        /// <summary>
        /// Returns or sets the refresh rate. 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Sets what the refresh rate for the response time should be. This causes the marker to update at this interval.
        /// </para>
        /// </remarks>
        [DefaultValue(typeof(TimeSpan), "00:00:00.1000000")]
        [LocalizedDescription("SR_GaugeMarkerResponse_RefreshRate")]
        public virtual TimeSpan RefreshRate
        {
            get
            {
                return this._RefreshRate;
            }
            set
            {
                this._RefreshRate = value;
                // The cast truncates to whole milliseconds. A rate under one millisecond gives 0,
                // and the WinForms Timer rejects 0.
                this.Timer.Interval = (int)this.RefreshRate.TotalMilliseconds;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns or sets the response time.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Sets the response time for the marker.
        /// </para>
        /// </remarks>
        [DefaultValue(typeof(TimeSpan), "00:00:01")]
        [LocalizedDescription("SR_GaugeMarkerResponse_ResponseTime")]
        public virtual TimeSpan ResponseTime
        {
            get
            {
                return this._ResponseTime;
            }
            set
            {
                this._ResponseTime = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns or sets the static gain.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Sets a value to multiply the value by.
        /// </para>
        /// </remarks>
        [DefaultValue(1.0)]
        [LocalizedDescription("SR_GaugeMarkerResponse_StaticGain")]
        public virtual double StaticGain
        {
            get
            {
                return this._StaticGain;
            }
            set
            {
                this._StaticGain = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns or sets a value indicating whether or not the response will be enabled.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("SR_GaugeMarkerResponse_Enabled")]
        public virtual bool Enabled
        {
            get
            {
                return this._Enabled;
            }
            set
            {
                this._Enabled = value;
                // Turning this off does not stop a glide that is already running.
                this.Invalidate();
            }
        }

        private Timer Timer
        {
            get
            {
                return this._Timer;
            }
        }
        private Stopwatch StopWatch
        {
            get
            {
                return this._StopWatch;
            }
        }

        private object PreviousValue
        {
            get
            {
                return this._PreviousValue;
            }
            set
            {
                this._PreviousValue = value;
            }
        }
        private object NextValue
        {
            get
            {
                return this._NextValue;
            }
            set
            {
                this._NextValue = value;
            }
        }

        internal void NewValue(object value)
        {
            // The first value is shown at once with no glide, because there is nothing to start
            // from.
            if (this.PreviousValue == null)
            {
                this.PreviousValue = value;
                return;
            }
            else
                this.NextValue = value;

            // A new target set in the middle of a glide keeps the same stopwatch, so the time
            // constant keeps counting from the first start.
            if (!this.Timer.Enabled)
            {
                this.Timer.Interval = (int)this.RefreshRate.TotalMilliseconds;
                this.Timer.Start();
                this.StopWatch.Start();
            }
        }

        private IHaveAxis AxisProvider
        {
            get
            {
                return this._AxisProvider;
            }
            set
            {
                this._AxisProvider = value;
            }
        }

        #endregion //Methods

	}
}
