using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The header of a group.</summary>
	public class GroupHeader : HeaderBase
	{
	}
}
