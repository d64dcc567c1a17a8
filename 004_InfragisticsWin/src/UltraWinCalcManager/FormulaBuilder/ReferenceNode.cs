namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// A node of the tree of references that the formula builder shows.
	/// </summary>
	public class ReferenceNode
	{
	}
}
