using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The columns of a band, by index or key.</summary>
	public class ColumnsCollection : System.Collections.IEnumerable
	{
	}
}
