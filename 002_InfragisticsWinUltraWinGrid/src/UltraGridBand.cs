using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase
	{
	}
}
