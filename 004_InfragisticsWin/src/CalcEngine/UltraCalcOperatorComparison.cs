/*
 * Compares two operands for one of six operators picked by the name the factory passes in:
 * Evaluate turns both sides into one ordering number, then the name chooses the boolean test.
 */
namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The comparison operators = &lt;&gt; &lt; &lt;= &gt; &gt;=: numbers, dates and booleans compare as numbers, text without regard to case.
	/// </summary>
	public class UltraCalcOperatorComparison : UltraCalcBinaryOperatorBase
	{
		private string name;

		internal UltraCalcOperatorComparison(string name)
		{
			this.name = name;
		}

		protected override UltraCalcValue Evaluate(UltraCalcValue left, UltraCalcValue right)
		{
			double leftNumber, rightNumber;
			int comparison;

			// Text on either side, or a side that does not convert, forces a case-insensitive text
			// comparison: 10 < "9" compares "10" with "9" and is true.
			if (!left.IsString && !right.IsString && left.ToDouble(out leftNumber) && right.ToDouble(out rightNumber))
				comparison = leftNumber.CompareTo(rightNumber);
			else
				comparison = string.Compare(left.ToString(), right.ToString(), true, left.Culture);

			switch (this.name)
			{
				case "=":
					return new UltraCalcValue(comparison == 0);
				case "<>":
					return new UltraCalcValue(comparison != 0);
				case "<":
					return new UltraCalcValue(comparison < 0);
				case "<=":
					return new UltraCalcValue(comparison <= 0);
				case ">":
					return new UltraCalcValue(comparison > 0);
				default:
					return new UltraCalcValue(comparison >= 0);
			}
		}

		public override string Name
		{
			get { return this.name; }
		}
	}
}
