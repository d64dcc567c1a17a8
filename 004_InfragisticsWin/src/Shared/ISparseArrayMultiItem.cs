namespace Infragistics.Shared
{
	/// <summary>
	/// An item of a sparse array that may stand for several slots.
	/// </summary>
	public interface ISparseArrayMultiItem
	{
	}
}
