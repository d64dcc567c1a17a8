using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The header of a band.</summary>
	public class BandHeader : HeaderBase
	{
	}
}
