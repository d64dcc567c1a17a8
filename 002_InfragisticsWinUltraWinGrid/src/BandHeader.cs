namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The header of a band; its caption defaults to the band's key.</summary>
	public class BandHeader : HeaderBase
	{
		private UltraGridBand band;

		internal BandHeader( UltraGridBand band )
		{
			this.band = band;
		}

		public override UltraGridBand Band
		{
			get { return this.band; }
		}

		protected override string DefaultCaption
		{
			get { return this.band.Key; }
		}

		/// <summary>The width of the band's row selectors and cells.</summary>
		public override int Extent
		{
			get { return this.band.GetExtent( BandOrigin.RowSelector ); }
		}

		public override bool FirstItem
		{
			get { return true; }
		}
	}
}
