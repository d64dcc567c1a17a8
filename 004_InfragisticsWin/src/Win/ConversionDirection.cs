namespace Infragistics.Win
{
	/// <summary>
	/// The way a value goes between an editor's owner, the editor and the text it displays.
	/// </summary>
	public enum ConversionDirection
	{
		OwnerToEditor,
		EditorToOwner,
		EditorToDisplay,
		DisplayToEditor,
	}
}
