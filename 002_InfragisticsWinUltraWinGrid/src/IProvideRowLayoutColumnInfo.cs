namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Implemented by items that carry row layout info: columns and groups.</summary>
	public interface IProvideRowLayoutColumnInfo
	{
		RowLayoutColumnInfo RowLayoutColumnInfo { get; }
	}
}
