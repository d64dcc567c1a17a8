namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The / operator: the quotient of two numbers; #DIV/0! for a zero divisor.
	/// </summary>
	public class UltraCalcOperatorDivide : UltraCalcBinaryOperatorBase
	{
		protected override UltraCalcValue Evaluate(UltraCalcValue left, UltraCalcValue right)
		{
			return UltraCalcFunction.Divide(left, right);
		}

		public override string Name
		{
			get { return "/"; }
		}
	}
}
