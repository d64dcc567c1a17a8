using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class CellsCollection : System.Collections.IEnumerable
	{
	}
}
