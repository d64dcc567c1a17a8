using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class SelectedColsCollection : System.Collections.IEnumerable
	{
	}
}
