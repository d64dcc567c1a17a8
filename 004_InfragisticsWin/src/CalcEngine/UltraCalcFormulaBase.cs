namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A compiled formula: its text, the reference it belongs to, and its postfix tokens, which Evaluate computes.
	/// </summary>
	internal abstract class UltraCalcFormulaBase : IUltraCalcFormula
	{
		public abstract IUltraCalcReference BaseReference { get; }

		public abstract string FormulaString { get; }

		/// <summary>
		/// True when a function whose result can change for the same arguments is used.
		/// </summary>
		public abstract bool HasAlwaysDirty { get; }

		public abstract bool HasSyntaxError { get; }

		public abstract string SyntaxError { get; }

		internal abstract UltraCalcFormulaTokenCollection Tokens { get; }

		/// <summary>
		/// Pushes each value token and evaluates each function token; the value left is the result. A syntax error gives #VALUE!.
		/// </summary>
		public UltraCalcValue Evaluate()
		{
			if (this.HasSyntaxError)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value, this.SyntaxError));

			UltraCalcNumberStack stack = new UltraCalcNumberStack();

			foreach (UltraCalcFormulaToken token in this.Tokens)
			{
				if (token.Type == UltraCalcFormulaTokenType.Value)
					stack.Push(((UltraCalcValueToken)token).Value);
				else
					((UltraCalcFunctionToken)token).Evaluate(stack);
			}

			return stack.Pop();
		}
	}
}
