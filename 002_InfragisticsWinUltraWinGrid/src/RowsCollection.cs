using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class RowsCollection : System.Collections.IEnumerable
	{
	}
}
