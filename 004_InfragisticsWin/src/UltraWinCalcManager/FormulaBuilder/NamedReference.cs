namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// A named value or formula that the formula builder lists.
	/// </summary>
	public class NamedReference
	{
	}
}
