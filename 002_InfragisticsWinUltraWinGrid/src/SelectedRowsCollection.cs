using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class SelectedRowsCollection : System.Collections.IEnumerable
	{
	}
}
