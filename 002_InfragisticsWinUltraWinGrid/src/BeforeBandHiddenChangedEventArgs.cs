namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for BeforeBandHiddenChanged event
	/// </summary>
	public class BeforeBandHiddenChangedEventArgs : CancelableBandEventArgs
	{
		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="BeforeBandHiddenChangedEventArgs"/> object.
		/// </summary>
		/// <param name="band"></param>
		public BeforeBandHiddenChangedEventArgs(UltraGridBand band) : base(band)
		{
		}
		#endregion
	}
}
