namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a header or cell is fixed on the left, on the right, or scrolls.</summary>
	public enum FixedState
	{
		None,
		Left,
		Right,
	}
}
