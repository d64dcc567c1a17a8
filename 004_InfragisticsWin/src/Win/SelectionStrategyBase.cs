namespace Infragistics.Win
{
	/// <summary>
	/// Base of the selection strategies.
	/// </summary>
	public abstract class SelectionStrategyBase : ISelectionStrategy
	{
		public abstract bool IsSingleSelect { get; }
	}
}
