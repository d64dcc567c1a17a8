using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Converts a scalar value (number or date) to text and back.
	/// </summary>
	public class ScalarValueConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			IFormattable formattable = value as IFormattable;
			if (destinationType == typeof(string) && formattable != null)
			{
				// "R" and "o" read back to the same double and date.
				string format = value is DateTime ? "o" : value is double || value is float ? "R" : null;
				return formattable.ToString(format, culture);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Text becomes a double, else a date; null or empty text becomes null.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (value == null || text == string.Empty)
				return null;

			if (text == null)
				return base.ConvertFrom(context, culture, value);

			double number;
			if (double.TryParse(text, NumberStyles.Float, culture, out number))
				return number;

			return DateTime.Parse(text, culture, DateTimeStyles.RoundtripKind);
		}
	}
}
