using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Win
{
	/// <summary>
	/// Conversion of values to the data type a constraint holds them in.
	/// </summary>
	public class ValueConstraint
	{
		/// <summary>
		/// Returns value converted to dataType, reading text with the format and format provider; null where it can't be converted.
		/// </summary>
		public static object ValueToDataValue(object value, Type dataType, IFormatProvider formatProvider, string format)
		{
			if (value == null || value is DBNull || dataType == null)
				return null;

			Type underlyingType = Nullable.GetUnderlyingType(dataType) ?? dataType;

			if (underlyingType.IsInstanceOfType(value))
				return value;

			CultureInfo culture = formatProvider as CultureInfo ?? CultureInfo.CurrentCulture;

			try
			{
				string text = value as string;

				if (text != null)
				{
					text = text.Trim();

					if (text.Length == 0)
						return null;

					if (underlyingType == typeof(DateTime) && !string.IsNullOrEmpty(format))
					{
						DateTime date;

						if (DateTime.TryParseExact(text, format, formatProvider ?? culture, DateTimeStyles.AllowWhiteSpaces, out date))
							return date;
					}

					return TypeDescriptor.GetConverter(underlyingType).ConvertFrom(null, culture, text);
				}

				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlyingType) && !underlyingType.IsEnum)
					return Convert.ChangeType(value, underlyingType, formatProvider ?? culture);

				TypeConverter converter = TypeDescriptor.GetConverter(underlyingType);

				if (converter.CanConvertFrom(value.GetType()))
					return converter.ConvertFrom(null, culture, value);
			}
			catch (Exception)
			{
			}

			return null;
		}
	}
}
