namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a row's edit template is offered to the user.</summary>
	[System.Flags]
	public enum RowEditTemplateUIType
	{
		None = 0,
		RowSelectorImage = 1
	}
}
