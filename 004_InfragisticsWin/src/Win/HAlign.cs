namespace Infragistics.Win
{
	/// <summary>
	/// Horizontal alignment of text or an image in an element.
	/// </summary>
	public enum HAlign
	{
		Default = 0,
		Left = 1,
		Center = 2,
		Right = 3
	}
}
