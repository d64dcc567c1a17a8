using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The groups of a band.</summary>
	public class GroupsCollection : System.Collections.IEnumerable
	{
	}
}
