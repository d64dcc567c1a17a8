namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a band lays its cells out in levels, or in a row layout of columns or of groups.</summary>
	public enum RowLayoutStyle
	{
		None,
		ColumnLayout,
		GroupLayout,
		CardView,
	}
}
