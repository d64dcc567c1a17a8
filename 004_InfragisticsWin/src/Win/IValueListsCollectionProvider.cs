namespace Infragistics.Win
{
	/// <summary>
	/// Implemented by objects that pick their value list from a collection of value lists.
	/// </summary>
	public interface IValueListsCollectionProvider
	{
	}
}
