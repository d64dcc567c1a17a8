namespace Infragistics.Win
{
	/// <summary>
	/// Supplies the selection strategies of an object's items.
	/// </summary>
	public interface ISelectionStrategyProvider
	{
		SelectionStrategyBase SelectionStrategyRow { get; }
	}
}
