using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Behaviour and appearance settings of a band or of the whole layout; unset values resolve band over layout over default.</summary>
	public class UltraGridOverride : Infragistics.Shared.SubObjectBase
	{
	}
}
