using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for events related to a <see cref="UltraGridBand"/>.
	/// </summary>
	public class BandEventArgs : EventArgs
	{
		/// <summary>
		/// Fixed at construction; base for band events that cannot be cancelled.
		/// </summary>
		private UltraGridBand band;

		/// <summary>
		/// Initializes a new corresponding <see cref="BandEventArgs"/> instance.
		/// </summary>
		/// <param name="band">The related <see cref="UltraGridBand"/>.</param>
		public BandEventArgs( UltraGridBand band)
		{
			this.band = band;
		}

		/// <summary>
		/// Returns the associated <see cref="UltraGridBand"/>.
		/// </summary>
		public UltraGridBand Band { get { return this.band; } }
	}
}
