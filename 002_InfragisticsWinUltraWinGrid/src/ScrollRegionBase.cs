using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class ScrollRegionBase : Infragistics.Shared.KeyedSubObjectBase
	{
	}
}
