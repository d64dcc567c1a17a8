using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Carries the range a marker entered or left, and the marker.
	/// </summary>
	public class RangeEventArgs : EventArgs
	{
		private GaugeRange _Range;
		private GaugeMarker _Marker;

		public RangeEventArgs(GaugeRange range, GaugeMarker marker)
		{
			this._Range = range;
			this._Marker = marker;
		}

		public GaugeRange Range
		{
			get { return this._Range; }
		}

		public GaugeMarker Marker
		{
			get { return this._Marker; }
		}
	}
}
