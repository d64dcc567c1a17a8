using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A calc reference whose value a formula computes, such as a cell of a formula column (a later issue makes them).</summary>
	internal abstract class FormulaTargetRefBase
	{
		/// <summary>The value the formula computed.</summary>
		internal abstract UltraCalcValue Value { get; }
	}
}
