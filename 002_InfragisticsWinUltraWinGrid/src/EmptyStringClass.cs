/*
 * The one shared Value tests whether a cell holds a zero-length string; NotEquals inverts that,
 * every other operator reads as Equals, and null or DBNull cells never count as empty.
 */
using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The empty-string operand: matches cells holding an empty string.</summary>
	[Serializable]
	public sealed class EmptyStringClass : SpecialFilterOperand
	{
		public static readonly EmptyStringClass Value = new EmptyStringClass();

		private EmptyStringClass() : base("EmptyString")
		{
		}

		public override bool Match(FilterComparisionOperator comparisionOperator, object value)
		{
			bool matched = value is string && 0 == ((string)value).Length;
			return FilterComparisionOperator.NotEquals == comparisionOperator ? !matched : matched;
		}
	}
}
