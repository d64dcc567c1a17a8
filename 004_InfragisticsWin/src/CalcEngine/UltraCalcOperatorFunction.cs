namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The operator that a function token stands for.
	/// </summary>
	public enum UltraCalcOperatorFunction
	{
		Add,
		Subtract,
		Multiply,
		Divide,
		Exponent,
		Concatenate,
		Equal,
		NotEqual,
		LessThan,
		LessThanOrEqual,
		GreaterThan,
		GreaterThanOrEqual,
		UnaryMinus,
		UnaryPlus,
		Percent,
	}
}
