/*
 * Applies unary minus or percent: the factory makes one instance per operator with its divisor,
 * and Evaluate pops the single operand and divides by it.
 */
namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The numeric unary operators: minus, -(), and percent, %(), the number divided by -1 or by 100.
	/// </summary>
	public class UltraCalcOperatorUnary : BuiltInFunctionBase
	{
		private string name;
		private double divisor;

		internal UltraCalcOperatorUnary(string name, double divisor)
		{
			this.name = name;
			this.divisor = divisor;
		}

		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			UltraCalcValue val = numberStack.Pop();
			// An error passes through; text that does not parse gives #NUM!, and null counts as 0,
			// so %(50) is 0.5.
			if (val.IsError)
				return new UltraCalcValue(val.ToErrorValue());

			double actual;
			if (!val.ToDouble(out actual))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			return new UltraCalcValue(actual / this.divisor);
		}

		public override string Name
		{
			get { return this.name; }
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
