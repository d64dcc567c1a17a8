using System;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridRow
	{
	}
}
