namespace Infragistics.Shared
{
	/// <summary>
	/// An item that a selection manager can select.
	/// </summary>
	public interface ISelectableItem
	{
	}
}
