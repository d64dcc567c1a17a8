/*
 * Defines a holder that ties a point outline to a chart primitive, and part of the chart control:
 * its smoothing-mode setting and a set of private event keys. Setting the outline recomputes an
 * average center point. The smoothing setter rejects Invalid and then calls InvalidateLayers. Each
 * event key is a distinct object that is compared by reference.
 */
namespace Infragistics.Win.UltraWinChart
{
	using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Layers;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Events;
	using Infragistics.UltraChart.Shared.Styles;
	using Tooltip = Infragistics.UltraChart.Shared.Styles.Tooltip;
	
	#region ReverseHitTests class
	/// <summary>
	/// Every property has a public setter, so Center matches the hull only until a caller assigns
	/// Center directly.
	/// </summary>
	public class ReverseHitTest
	{
        System.Drawing.Point[] _Hull;
        Infragistics.UltraChart.Core.Primitives.Primitive _Primitive;
        System.Drawing.Point _Center;
        /// <summary>
        /// Nothing in this class assigns it, so it stays Point.Empty, which is (0,0), unless a
        /// caller sets it.
        /// </summary>
        System.Drawing.Point _ExclusivePoint;
        
        public ReverseHitTest(System.Drawing.Point[] hull, Infragistics.UltraChart.Core.Primitives.Primitive p)
        {
            this.Primitive = p;
            // The hull is assigned through the property so that Center is already computed when
            // construction finishes.
            this.Hull = hull;
        }

        
        public System.Drawing.Point[] Hull
        {
            get
            {
                return this._Hull;
            }
            set
            {
                this._Hull = value;
                // A null or empty hull leaves the previous Center unchanged, and this check also
                // prevents the division by zero below.
                if (this._Hull != null && this._Hull.Length > 0)
                {
                    // Reset before summing so that a center from an earlier hull does not add into
                    // the new sum.
                    _Center = System.Drawing.Point.Empty;
                    foreach (System.Drawing.Point p in _Hull)
                    {
                        _Center.X += p.X;
                        _Center.Y += p.Y;
                    }
                    // Integer division truncates toward zero: for the points (0,0), (3,0) and
                    // (3,3) the sums are 6 and 3, giving a Center of (2,1). The result is the mean
                    // of the vertices, not the area centroid.
                    _Center.X /= _Hull.Length;
                    _Center.Y /= _Hull.Length;
                }
            }
        }

        public Infragistics.UltraChart.Core.Primitives.Primitive Primitive
        {
            get
            {
                return this._Primitive;
            }
            set
            {
                this._Primitive = value;
            }
        }

        public System.Drawing.Point Center
        {
            get
            {
                return this._Center;
            }
            set
            {
                // An assigned value stays in place until Hull is next set to a non-empty array.
                this._Center = value;
            }
        }

        public System.Drawing.Point ExclusivePoint
        {
            get
            {
                return this._ExclusivePoint;
            }
            set
            {
                this._ExclusivePoint = value;
            }
        }
	}
	#endregion // ReverseHitTests class
	#region UltraChart class
    /// <summary>
    /// UltraChart Control.
    /// </summary>
	public partial class UltraChart : System.Windows.Forms.UserControl, Infragistics.UltraChart.Resources.IChartComponent, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinChart.WinChartHelper.ISupportPresetSerialization, Infragistics.Win.UltraWinChart.WinChartHelper.Shared.IUltraLicensedComponent
	{
		#region SmoothingMode
		/// <summary>
		/// Controls the smoothing mode of the chart.
		/// </summary>
		[ LocalizedDescription("SR_20063_19") ]
		[ DefaultValue(System.Drawing.Drawing2D.SmoothingMode.AntiAlias) ]
		public virtual System.Drawing.Drawing2D.SmoothingMode SmoothingMode
		{
			get
			{
				return _SmoothingMode;
			}
			set
			{
				// Invalid is the only value rejected; any other value, including an undefined
				// cast, is stored as given.
				if (value == System.Drawing.Drawing2D.SmoothingMode.Invalid)
					throw new System.ArgumentOutOfRangeException();

				// Stored first so that InvalidateLayers, called next, runs with the new value
				// already in place.
				_SmoothingMode = value;
				InvalidateLayers();
			}
		}
		#endregion

		
        #region Private Events
        /// <summary>
        /// Static readonly, so all chart instances share one key per event; each key is a new
        /// object and differs from the others by reference.
        /// </summary>
        static private readonly object EVENT_INVALIDDATARECEIVED = new object();

        static private readonly object EVENT_CHARTDATACLICKED = new object();

        static private readonly object EVENT_CHARTDATADOUBLECLICKED = new object();

        static private readonly object EVENT_SCROLLING = new object();

        static private readonly object EVENT_SCALING = new object();

        static private readonly object EVENT_DRILLEDDOWN = new object();

        static private readonly object EVENT_DATAITEMOVER = new object();

        static private readonly object EVENT_DATAITEMOUT = new object();

        static private readonly object EVENT_CHART3DTRANSFORMED = new object();

        static private readonly object EVENT_INTERPOLATEVALUES = new object();

        static private readonly object EVENT_CHARTTYPECHANGED = new object();

        static private readonly object EVENT_FILLSCENEGRAPH = new object();

        static private readonly object EVENT_UPDATED = new object();
        #endregion
    }
	#endregion // UltraChart class
}
