using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class ColScrollRegionsCollection : System.Collections.IEnumerable
	{
	}
}
