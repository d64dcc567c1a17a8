namespace Infragistics.Win
{
	/// <summary>
	/// An object whose text is shown by a UI element.
	/// </summary>
	public interface IUIElementTextProvider
	{
	}
}
