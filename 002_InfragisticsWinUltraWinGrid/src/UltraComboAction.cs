namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The actions a key can start in a combo.
	/// </summary>
	public enum UltraComboAction
	{
		PrevRow,
		NextRow,
		FirstRow,
		LastRow,
		PageUp,
		PageDown,
		CloseDropdown,
		ToggleDropdown,
		CommitSelectionForSuggestMode
	}
}
