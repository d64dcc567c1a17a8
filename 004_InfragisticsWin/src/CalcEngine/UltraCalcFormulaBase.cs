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
		/// Computes the formula for the given reference (null for none), which resolves the references the formula reads:
		/// each value token is pushed and each function token evaluated, and the value left is the result. A syntax error gives #VALUE!.
		/// </summary>
		public UltraCalcValue Evaluate(IUltraCalcReference reference)
		{
			if (this.HasSyntaxError)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value, this.SyntaxError));

			UltraCalcNumberStack stack = new UltraCalcNumberStack();

			foreach (UltraCalcFormulaToken token in this.Tokens)
			{
				if (token.Type == UltraCalcFormulaTokenType.Value)
				{
					UltraCalcValue value = ((UltraCalcValueToken)token).Value;

					if (value.IsReference && reference is RefBase)
						value = new UltraCalcValue(((RefBase)reference).ResolveReference(value.ToReference(), ResolveReferenceType.RightHandSide));

					stack.Push(value);
				}
				else
					((UltraCalcFunctionToken)token).Evaluate(stack);
			}

			return stack.Pop();
		}
	}
}
