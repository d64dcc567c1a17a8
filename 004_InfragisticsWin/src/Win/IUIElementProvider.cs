namespace Infragistics.Win
{
	/// <summary>
	/// An object that is shown by a UI element.
	/// </summary>
	public interface IUIElementProvider
	{
	}
}
