using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class RowScrollRegionsCollection : System.Collections.IEnumerable
	{
	}
}
