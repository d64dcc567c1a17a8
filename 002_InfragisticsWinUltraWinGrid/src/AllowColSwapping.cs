namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether the user can swap columns, and within what.</summary>
	public enum AllowColSwapping
	{
		Default,
		NotAllowed,
		WithinBand,
		WithinGroup,
	}
}
