namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The & operator: the text of both operands joined.
	/// </summary>
	public class UltraCalcOperatorConcatenate : UltraCalcBinaryOperatorBase
	{
		protected override UltraCalcValue Evaluate(UltraCalcValue left, UltraCalcValue right)
		{
			return new UltraCalcValue(left.ToString() + right.ToString());
		}

		public override string Name
		{
			get { return "&"; }
		}
	}
}
