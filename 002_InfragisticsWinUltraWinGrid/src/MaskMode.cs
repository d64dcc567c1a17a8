namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which characters of masked text a value holds.</summary>
	public enum MaskMode
	{
		Raw,
		IncludeLiterals,
		IncludePromptChars,
		IncludeBoth,
	}
}
