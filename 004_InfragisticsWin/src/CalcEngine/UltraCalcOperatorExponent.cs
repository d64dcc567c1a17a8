namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The ^ operator: a number raised to a power; #NUM! where the result is not a real number.
	/// </summary>
	public class UltraCalcOperatorExponent : UltraCalcBinaryOperatorBase
	{
		protected override UltraCalcValue Evaluate(UltraCalcValue left, UltraCalcValue right)
		{
			double number, power;
			if (!left.ToDouble(out number) || !right.ToDouble(out power))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidNumber));

			double result = System.Math.Pow(number, power);
			if (double.IsNaN(result) || double.IsInfinity(result))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			return new UltraCalcValue(result);
		}

		public override string Name
		{
			get { return "^"; }
		}
	}
}
