using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class BandsCollection : System.Collections.IEnumerable
	{
	}
}
