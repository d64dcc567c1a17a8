namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The - operator: the difference of two numbers.
	/// </summary>
	public class UltraCalcOperatorSubtract : UltraCalcBinaryOperatorBase
	{
		protected override UltraCalcValue Evaluate(UltraCalcValue left, UltraCalcValue right)
		{
			return UltraCalcFunction.Subtract(left, right);
		}

		public override string Name
		{
			get { return "-"; }
		}
	}
}
