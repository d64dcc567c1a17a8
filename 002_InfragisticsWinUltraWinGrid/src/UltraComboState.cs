using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The state flags of a combo that key mappings require or refuse.
	/// </summary>
	[Flags]
	public enum UltraComboState
	{
		None = 0,
		IsDroppedDown = 1,
		Row = 2,
		HasEdit = 4,
		IsDroppedDownInSuggestMode = 8,
		ValueProvidedByCheckedItemList = 16
	}
}
