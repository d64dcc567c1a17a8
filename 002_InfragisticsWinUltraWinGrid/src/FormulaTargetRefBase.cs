using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A calc reference whose value a formula may compute, such as a cell of a formula column.</summary>
	internal abstract class FormulaTargetRefBase : UltraGridRefBase
	{
		protected FormulaTargetRefBase( UltraGridBase grid ) : base( grid )
		{
		}
	}
}
