namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A token that evaluates a function or operator on the values before it.
	/// </summary>
	public interface IUltraCalcFunctionToken : IUltraCalcFormulaToken
	{
		string FunctionName { get; }

		UltraCalcOperatorFunction? FunctionOperator { get; }
	}
}
