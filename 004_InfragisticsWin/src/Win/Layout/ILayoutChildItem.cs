namespace Infragistics.Win.Layout
{
	/// <summary>
	/// A layout item that may sit inside a group of items of the same layout.
	/// </summary>
	public interface ILayoutChildItem : ILayoutItem
	{
		/// <summary>
		/// The group the item is laid out in, or null for an item of the layout itself.
		/// </summary>
		ILayoutGroup ParentGroup { get; }
	}
}
