using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class GridItemBase : Infragistics.Shared.SubObjectBase, Infragistics.Shared.ISelectableItem
	{
	}
}
