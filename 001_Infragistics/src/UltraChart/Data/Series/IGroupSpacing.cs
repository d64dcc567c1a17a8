namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Data laid out in groups along a label axis, one group a column.
	/// </summary>
	public interface IGroupSpacing
	{
		int GroupCount { get; }
	}
}
