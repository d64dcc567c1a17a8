namespace Infragistics.Win
{
	/// <summary>
	/// Vertical alignment of text or an image in an element.
	/// </summary>
	public enum VAlign
	{
		Default = 0,
		Top = 1,
		Middle = 2,
		Bottom = 3
	}
}
