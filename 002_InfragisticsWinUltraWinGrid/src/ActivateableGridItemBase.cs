using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the grid's items that can also be made active: rows and cells.</summary>
	public class ActivateableGridItemBase : GridItemBase
	{
	}
}
