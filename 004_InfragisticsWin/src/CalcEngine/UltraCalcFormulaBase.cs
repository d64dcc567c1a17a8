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
		/// Computes the formula for the given reference (null for none): each value token is pushed and each function token evaluated,
		/// and the value left is the result. The reference resolves the references read, such as a column to the cell of its own row,
		/// except those passed whole to a parameter that takes a range. A syntax error gives #VALUE!.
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
					stack.Push(((UltraCalcValueToken)token).Value);
					continue;
				}

				UltraCalcFunctionToken functionToken = (UltraCalcFunctionToken)token;
				UltraCalcValue[] arguments = new UltraCalcValue[functionToken.ArgumentCount];

				for (int i = arguments.Length - 1; i >= 0; i--)
					arguments[i] = stack.Pop();

				for (int i = 0; i < arguments.Length; i++)
					stack.Push(Resolve(arguments[i], reference, functionToken.Function.CanParameterBeEnumerable(i)));

				functionToken.Evaluate(stack);
			}

			return Resolve(stack.Pop(), reference, false);
		}

		private static UltraCalcValue Resolve(UltraCalcValue value, IUltraCalcReference reference, bool keepRange)
		{
			RefBase resolver = reference as RefBase;

			if (!value.IsReference || resolver == null || (keepRange && value.ToReference().IsEnumerable))
				return value;

			return new UltraCalcValue(resolver.ResolveReference(value.ToReference(), ResolveReferenceType.RightHandSide));
		}
	}
}
