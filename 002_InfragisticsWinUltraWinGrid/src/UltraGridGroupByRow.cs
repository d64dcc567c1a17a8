using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridGroupByRow : UltraGridRow
	{
	}
}
