namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The * operator: the product of two numbers.
	/// </summary>
	public class UltraCalcOperatorMultiply : UltraCalcBinaryOperatorBase
	{
		protected override UltraCalcValue Evaluate(UltraCalcValue left, UltraCalcValue right)
		{
			return UltraCalcFunction.Multiply(left, right);
		}

		public override string Name
		{
			get { return "*"; }
		}
	}
}
