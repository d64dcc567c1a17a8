namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The kinds of error value a formula can give.
	/// </summary>
	public enum UltraCalcErrorCode
	{
		/// <summary>#REF!: a reference that does not resolve.</summary>
		Ref,
		/// <summary>#VALUE!: an argument of the wrong type.</summary>
		Value,
		/// <summary>#DIV/0!: division by zero.</summary>
		DivByZero,
		/// <summary>Same code as DivByZero.</summary>
		Div_by_Zero = DivByZero,
		/// <summary>#N/A: no value is available.</summary>
		NA,
		/// <summary>#NUM!: a number out of range.</summary>
		Num,
		/// <summary>Same code as Num: an operand that is not a number.</summary>
		InvalidNumber = Num,
		/// <summary>A function failed to give a result.</summary>
		FunctionInternalError,
	}
}
