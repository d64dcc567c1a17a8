using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class SummaryValue : Infragistics.Shared.KeyedSubObjectBase
	{
	}
}
