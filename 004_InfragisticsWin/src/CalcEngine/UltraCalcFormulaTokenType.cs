namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Whether a formula token pushes a value or evaluates a function.
	/// </summary>
	public enum UltraCalcFormulaTokenType
	{
		Value,
		Function,
	}
}
