namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A visible item relative to another.</summary>
	public enum VisibleRelation
	{
		Next,
		Prior,
	}
}
