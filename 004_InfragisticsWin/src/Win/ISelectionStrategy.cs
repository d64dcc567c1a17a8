namespace Infragistics.Win
{
	/// <summary>
	/// How the items of one kind are selected.
	/// </summary>
	public interface ISelectionStrategy
	{
		/// <summary>
		/// True when at most one item is selected at a time.
		/// </summary>
		bool IsSingleSelect { get; }
	}
}
