namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Unary Minus Operator
	/// </summary>
	public class UltraCalcFunctionUnaryMinus : BuiltInFunctionBase
	{
		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			UltraCalcValue val = numberStack.Pop();
			if (val.IsError)
				return new UltraCalcValue(val.ToErrorValue());

			double actual;
			if (!val.ToDouble(out actual))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			return new UltraCalcValue(-actual);
		}

		public override string Name
		{
			get { return "-()"; }
		}

		public override int MinArgs
		{
			get { return 1; }
		}

		public override int MaxArgs
		{
			get { return 1; }
		}
	}
}
