namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// One token of a compiled formula, in postfix order.
	/// </summary>
	public interface IUltraCalcFormulaToken
	{
		UltraCalcFormulaTokenType Type { get; }
	}
}
