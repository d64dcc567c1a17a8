namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The operator a filter cell starts with.</summary>
	public enum FilterOperatorDefaultValue
	{
		Default,
		Equals,
		Contains,
		StartsWith,
	}
}
