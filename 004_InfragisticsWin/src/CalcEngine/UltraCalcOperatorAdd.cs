namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The + operator: the sum of two numbers.
	/// </summary>
	public class UltraCalcOperatorAdd : UltraCalcBinaryOperatorBase
	{
		protected override UltraCalcValue Evaluate(UltraCalcValue left, UltraCalcValue right)
		{
			return UltraCalcFunction.Add(left, right);
		}

		public override string Name
		{
			get { return "+"; }
		}
	}
}
