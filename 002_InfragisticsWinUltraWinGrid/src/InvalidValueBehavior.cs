namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What happens when typed text is not a valid value.</summary>
	public enum InvalidValueBehavior
	{
		Default,
		RetainValueAndFocus,
		RevertValue,
		RevertValueAndRetainFocus,
	}
}
