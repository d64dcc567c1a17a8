using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for events related to a <see cref="UltraGridBand"/>.
	/// </summary>
	public class CancelableBandEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Fixed at construction; base for band events that handlers can cancel.
		/// </summary>
		private UltraGridBand band;

		/// <summary>
		/// Initializes a new corresponding <see cref="CancelableBandEventArgs"/> instance.
		/// </summary>
		/// <param name="band">The band associated with the event.</param>
		public CancelableBandEventArgs(UltraGridBand band)
		{
			this.band = band;
		}

		/// <summary>
		/// Associated <see cref="UltraGridBand"/>.
		/// </summary>
		public UltraGridBand Band { get { return this.band; } }
	}
}
