namespace Infragistics.Win.Layout
{
	/// <summary>
	/// A layout item that holds the items whose ParentGroup it is: its own preferred height is its part at the top, and its items are laid out below that part, by the same rules.
	/// </summary>
	public interface ILayoutGroup : ILayoutItem
	{
	}
}
