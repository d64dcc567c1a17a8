using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the grid's items that can be selected: rows, cells, headers.</summary>
	public class GridItemBase : SubObjectBase, ISelectableItem
	{
	}
}
