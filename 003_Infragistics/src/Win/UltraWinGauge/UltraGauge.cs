using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// The gauge control: hosts and draws the gauges and annotations, and raises their marker and range events.
	/// </summary>
	public class UltraGauge : Control, IGaugeComponent
	{
		#region Private members

		private GaugeCollection _Gauges;
		private GaugeAnnotationCollection _Annotations;

		#endregion

		#region Constructor

		public UltraGauge()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			this._Gauges = new GaugeCollection(this);
			this._Annotations = new GaugeAnnotationCollection(this);
		}

		#endregion

		#region Events

		public event EventHandler<MarkerEventArgs> MarkerValueChanged;

		public event EventHandler<RangeEventArgs> RangeEnter;

		public event EventHandler<RangeEventArgs> RangeLeave;

		#endregion

		#region Properties

		public GaugeCollection Gauges
		{
			get { return this._Gauges; }
		}

		public GaugeAnnotationCollection Annotations
		{
			get { return this._Annotations; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Repaints, so that a marker's first value shows at once even with its response enabled, and raises MarkerValueChanged.
		/// </summary>
		void IGaugeComponent.OnMarkerValueChanged(MarkerEventArgs e)
		{
			this.Invalidate();
			if (this.MarkerValueChanged != null)
				this.MarkerValueChanged(this, e);
		}

		internal void OnRangeEnter(RangeEventArgs e)
		{
			if (this.RangeEnter != null)
				this.RangeEnter(this, e);
		}

		internal void OnRangeLeave(RangeEventArgs e)
		{
			if (this.RangeLeave != null)
				this.RangeLeave(this, e);
		}

		/// <summary>
		/// Draws each gauge in its bounds and the visible annotations, then the trial watermark.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PrimitiveCollection scene = new PrimitiveCollection();
			Rectangle bounds = this.ClientRectangle;
			for (int i = 0; i < this._Gauges.Count; i++)
			{
				Gauge gauge = this._Gauges[i];
				if (gauge != null)
					gauge.FillSceneGraph(scene, gauge.Bounds.IsEmpty ? bounds : gauge.Bounds);
			}

			for (int i = 0; i < this._Annotations.Count; i++)
			{
				GaugeAnnotation annotation = this._Annotations[i];
				if (annotation != null && annotation.Visible)
					annotation.Render(scene, bounds);
			}

			GaugeRenderer.Draw(e.Graphics, scene);
			WatermarkUtils.WatermarkControlSize = this.ClientSize;
			WatermarkUtils.DrawWatermark(e.Graphics, this.DesignMode, this);
		}

		#endregion
	}
}
