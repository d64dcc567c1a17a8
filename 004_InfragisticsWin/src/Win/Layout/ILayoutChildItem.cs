namespace Infragistics.Win.Layout
{
	/// <summary>
	/// A layout item that may sit inside a group of items of the same layout.
	/// </summary>
	public interface ILayoutChildItem : ILayoutItem
	{
	}
}
