using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Identifies an event of the grid.</summary>
	public enum GridEventIds
	{
	}
}
