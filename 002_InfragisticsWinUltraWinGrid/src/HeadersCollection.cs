using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Headers in visible order.</summary>
	public class HeadersCollection : System.Collections.IEnumerable
	{
	}
}
