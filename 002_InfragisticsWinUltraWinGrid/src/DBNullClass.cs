using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The DBNull operand: matches cells holding no value (null or DBNull).</summary>
	[Serializable]
	public sealed class DBNullClass : SpecialFilterOperand
	{
		public static readonly DBNullClass Value = new DBNullClass();

		private DBNullClass() : base("DBNull")
		{
		}

		public override bool Match(FilterComparisionOperator comparisionOperator, object value)
		{
			bool matched = null == value || DBNull.Value == value;
			return FilterComparisionOperator.NotEquals == comparisionOperator ? !matched : matched;
		}
	}
}
