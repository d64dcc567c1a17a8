using System;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The binary operators + - * / ^ &amp;, each applying its operation to the two operands.
	/// </summary>
	public class UltraCalcOperatorBinary : UltraCalcBinaryOperatorBase
	{
		private string name;
		private Func<UltraCalcValue, UltraCalcValue, UltraCalcValue> operation;

		internal UltraCalcOperatorBinary(string name, Func<UltraCalcValue, UltraCalcValue, UltraCalcValue> operation)
		{
			this.name = name;
			this.operation = operation;
		}

		protected override UltraCalcValue Evaluate(UltraCalcValue left, UltraCalcValue right)
		{
			return this.operation(left, right);
		}

		public override string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// The ^ operator: #NUM! where the result is not a real number.
		/// </summary>
		internal static UltraCalcValue Power(UltraCalcValue left, UltraCalcValue right)
		{
			double number, power;
			if (!left.ToDouble(out number) || !right.ToDouble(out power))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidNumber));

			double result = Math.Pow(number, power);
			if (double.IsNaN(result) || double.IsInfinity(result))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			return new UltraCalcValue(result);
		}

		/// <summary>
		/// The &amp; operator: the text of both operands joined.
		/// </summary>
		internal static UltraCalcValue Concatenate(UltraCalcValue left, UltraCalcValue right)
		{
			return new UltraCalcValue(left.ToString() + right.ToString());
		}
	}
}
