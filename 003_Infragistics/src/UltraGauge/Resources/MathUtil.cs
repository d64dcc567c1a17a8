using System;
using System.Globalization;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Numbers from the scalar values of markers and ranges.
	/// </summary>
	internal static class MathUtil
	{
		/// <summary>
		/// The value as a number: a date as its ticks, NaN for null or a non-number.
		/// </summary>
		internal static double GetDouble(object value)
		{
			IConvertible convertible = value as IConvertible;
			if (convertible == null)
				return double.NaN;

			TypeCode code = convertible.GetTypeCode();
			if (code == TypeCode.DateTime)
				return convertible.ToDateTime(CultureInfo.InvariantCulture).Ticks;

			if (code < TypeCode.SByte || code > TypeCode.Decimal)
				return double.NaN;

			return convertible.ToDouble(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// True when the value lies between the bounds, inclusive, in either order.
		/// </summary>
		internal static bool BetweenOrEqualTo(double value, double bound1, double bound2)
		{
			return (value >= bound1 && value <= bound2) || (value >= bound2 && value <= bound1);
		}

		/// <summary>
		/// True when the two values are equal, or equal as numbers.
		/// </summary>
		internal static bool ScalarValueCompare(object value1, object value2)
		{
			return object.Equals(value1, value2) || GetDouble(value1) == GetDouble(value2);
		}
	}
}
