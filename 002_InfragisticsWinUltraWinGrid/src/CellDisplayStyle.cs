namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a cell shows its value: through its editor, as formatted text, or as plain text.</summary>
	public enum CellDisplayStyle
	{
		Default,
		FullEditorDisplay,
		FormattedText,
		PlainText,
	}
}
