using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridChildBand : Infragistics.Shared.KeyedSubObjectBase
	{
	}
}
