using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridCell : ActivateableGridItemBase
	{
	}
}
