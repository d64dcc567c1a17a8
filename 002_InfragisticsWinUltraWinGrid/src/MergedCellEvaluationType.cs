namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether cells merge by value or by text.</summary>
	public enum MergedCellEvaluationType
	{
		Default,
		MergeSameValue,
		MergeSameText,
	}
}
