using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Carries the marker whose value changed.
	/// </summary>
	public class MarkerEventArgs : EventArgs
	{
		private GaugeMarker _Marker;

		public MarkerEventArgs(GaugeMarker marker)
		{
			this._Marker = marker;
		}

		public GaugeMarker Marker
		{
			get { return this._Marker; }
		}
	}
}
