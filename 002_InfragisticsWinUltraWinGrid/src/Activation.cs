namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a cell can be activated and edited.</summary>
	public enum Activation
	{
		AllowEdit,
		ActivateOnly,
		NoEdit,
		Disabled,
	}
}
