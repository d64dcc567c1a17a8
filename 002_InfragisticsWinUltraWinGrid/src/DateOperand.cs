/*
 * Compares a date cell with today shifted by a day offset: Match drops the cell's time of day,
 * compares the two dates, and reads the operator against the sign of the result, while
 * SupportsDataType offers it only to DateTime columns.
 */
using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A day relative to today (today, yesterday, tomorrow) that date cells are compared with.</summary>
	[Serializable]
	public class DateOperand : SpecialFilterOperand
	{
		private readonly int dayOffset;

		internal DateOperand(string name, int dayOffset) : base(name)
		{
			this.dayOffset = dayOffset;
		}

		public override bool Match(FilterComparisionOperator comparisionOperator, object value)
		{
			// A cell without a DateTime, such as null or DBNull, matches only under NotEquals.
			if (!(value is DateTime))
				return FilterComparisionOperator.NotEquals == comparisionOperator;

			// With offset -1, a cell from yesterday evening gives c = 0, so Equals holds and
			// LessThan fails.
			int c = ((DateTime)value).Date.CompareTo(DateTime.Today.AddDays(this.dayOffset));
			switch (comparisionOperator)
			{
				case FilterComparisionOperator.Equals:
					return 0 == c;
				case FilterComparisionOperator.NotEquals:
					return 0 != c;
				case FilterComparisionOperator.LessThan:
					return c < 0;
				case FilterComparisionOperator.LessThanOrEqualTo:
					return c <= 0;
				case FilterComparisionOperator.GreaterThan:
					return c > 0;
				case FilterComparisionOperator.GreaterThanOrEqualTo:
					return c >= 0;
				default:
					return false;
			}
		}

		public override bool SupportsDataType(Type dataType)
		{
			return typeof(DateTime) == dataType;
		}
	}
}
