using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the AfterBandHiddenChanged event
	/// </summary>
	public class AfterBandHiddenChangedEventArgs : BandEventArgs
	{
		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="AfterBandHiddenChangedEventArgs"/> object.
		/// </summary>
		/// <param name="band"></param>
		public AfterBandHiddenChangedEventArgs(UltraGridBand band) : base(band)
		{
		}
		#endregion
	}
}
