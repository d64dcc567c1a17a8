namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How the conditions of a column filter are joined.</summary>
	public enum FilterLogicalOperator
	{
		And,
		Or,
	}
}
