using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Helpers shared by the grid's objects.</summary>
	internal static class GridUtils
	{
	}
}
