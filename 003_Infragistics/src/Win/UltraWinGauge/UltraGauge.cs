using System;
using System.Windows.Forms;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// The gauge control: hosts the gauge objects and raises their marker and range events.
	/// </summary>
	public class UltraGauge : Control, IGaugeComponent
	{
		#region Events

		public event EventHandler<MarkerEventArgs> MarkerValueChanged;

		public event EventHandler<RangeEventArgs> RangeEnter;

		public event EventHandler<RangeEventArgs> RangeLeave;

		#endregion

		#region Methods

		void IGaugeComponent.OnMarkerValueChanged(MarkerEventArgs e)
		{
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

		#endregion
	}
}
