namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What an empty cell stores.</summary>
	public enum Nullable
	{
		Automatic,
		Null,
		EmptyString,
		Nothing,
		Disallow,
	}
}
