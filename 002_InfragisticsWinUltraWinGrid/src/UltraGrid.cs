using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : UltraGridBase, ISelectionManager
	{
	}
}
