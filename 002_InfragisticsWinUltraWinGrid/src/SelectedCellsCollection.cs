using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class SelectedCellsCollection : System.Collections.IEnumerable
	{
	}
}
