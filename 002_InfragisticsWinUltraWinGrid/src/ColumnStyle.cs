namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The kind of editor a column's cells use.</summary>
	public enum ColumnStyle
	{
		Default,
		Edit,
		EditButton,
		CheckBox,
		TriStateCheckBox,
		DropDown,
		DropDownList,
		DropDownValidate,
		DropDownCalendar,
		DropDownSuggest,
		DropDownSuggestAlwaysExpanded,
		Button,
	}
}
