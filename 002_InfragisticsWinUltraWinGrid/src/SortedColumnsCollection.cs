using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The columns a band sorts or groups by, in order.</summary>
	public class SortedColumnsCollection : System.Collections.IEnumerable
	{
	}
}
