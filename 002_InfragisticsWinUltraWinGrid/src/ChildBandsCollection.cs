using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class ChildBandsCollection : System.Collections.IEnumerable
	{
	}
}
