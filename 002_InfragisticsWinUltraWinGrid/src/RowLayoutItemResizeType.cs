namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a row layout item's size or span changed.</summary>
	public enum RowLayoutItemResizeType
	{
		SizeChange,
		SpanChange,
	}
}
