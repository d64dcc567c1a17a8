namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a row edit template shows as a modal or a modeless form.</summary>
	public enum RowEditTemplateDisplayMode
	{
		Modal,
		Modeless,
	}
}
