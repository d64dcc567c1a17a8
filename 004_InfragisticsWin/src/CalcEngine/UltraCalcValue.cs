using System;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// One value of a formula: a number, text, boolean, date, null, an error value or a reference.
	/// </summary>
	public class UltraCalcValue
	{
		#region Members

		private object value;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// An exception becomes a #VALUE! error that keeps its message.
		/// </summary>
		public UltraCalcValue(object value)
		{
			Exception exception = value as Exception;

			this.value = exception != null
				? new UltraCalcErrorValue(UltraCalcErrorCode.Value, exception.Message)
				: value;
		}

		#endregion // Constructor

		#region Static

		/// <summary>
		/// Makes the functions follow spreadsheet rules at their edges, such as DATE's years from 1900.
		/// </summary>
		public static bool UseExcelFunctionCompatibility { get; set; }

		/// <summary>
		/// Makes dates spreadsheet serial numbers (days since 30 Dec 1899) and times fractions of a day;
		/// otherwise a date is its number of ticks.
		/// </summary>
		public static bool UseExcelValueCompatibility { get; set; }

		/// <summary>
		/// The fraction of a day that the time stands for; unless includeDays, whole days are dropped.
		/// </summary>
		public static double TimeOfDayToExcelDate(TimeSpan time, bool includeDays)
		{
			long ticks = includeDays ? time.Ticks : time.Ticks % TimeSpan.TicksPerDay;
			return ticks / (double)TimeSpan.TicksPerDay;
		}

		#endregion // Static

		#region Properties

		public object Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// The culture that text is read and written in.
		/// </summary>
		public CultureInfo Culture
		{
			get { return CultureInfo.CurrentCulture; }
		}

		public bool IsReference
		{
			get { return this.value is IUltraCalcReference; }
		}

		public bool IsError
		{
			get { return this.GetResolvedValue() is UltraCalcErrorValue; }
		}

		public bool IsNull
		{
			get
			{
				object resolved = this.GetResolvedValue();
				return resolved == null || resolved is DBNull;
			}
		}

		public bool IsBoolean
		{
			get { return this.GetResolvedValue() is bool; }
		}

		public bool IsString
		{
			get { return this.GetResolvedValue() is string; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// The underlying value, following references to the values they hold.
		/// </summary>
		public object GetResolvedValue()
		{
			object resolved = this.value;

			while (resolved is IUltraCalcReference)
			{
				UltraCalcValue referenced = ((IUltraCalcReference)resolved).Value;
				resolved = referenced == null ? null : referenced.value;
			}

			return resolved;
		}

		public UltraCalcErrorValue ToErrorValue()
		{
			return (UltraCalcErrorValue)this.GetResolvedValue();
		}

		public IUltraCalcReference ToReference()
		{
			return (IUltraCalcReference)this.value;
		}

		/// <summary>
		/// Converts without throwing: null is 0, a boolean 1 or 0, a date a number (see UseExcelValueCompatibility).
		/// </summary>
		public bool ToDouble(out double result)
		{
			object resolved = this.GetResolvedValue();
			result = 0;

			if (resolved == null || resolved is DBNull)
				return true;

			if (resolved is bool)
			{
				result = (bool)resolved ? 1 : 0;
				return true;
			}

			if (resolved is DateTime)
			{
				DateTime date = (DateTime)resolved;
				result = UseExcelValueCompatibility ? date.ToOADate() : date.Ticks;
				return true;
			}

			if (resolved is string)
				return double.TryParse((string)resolved, NumberStyles.Any, this.Culture, out result);

			if (resolved is UltraCalcErrorValue || !(resolved is IConvertible))
				return false;

			try
			{
				result = Convert.ToDouble(resolved, this.Culture);
				return true;
			}
			catch (InvalidCastException)
			{
				return false;
			}
		}

		/// <summary>
		/// Throws when the value is not a number.
		/// </summary>
		public double ToDouble()
		{
			double result;
			if (!this.ToDouble(out result))
				throw new InvalidCastException();

			return result;
		}

		public decimal ToDecimal()
		{
			object resolved = this.GetResolvedValue();

			if (resolved is decimal)
				return (decimal)resolved;

			return Convert.ToDecimal(this.ToDouble());
		}

		/// <summary>
		/// Drops the fraction; throws past the range of an int.
		/// </summary>
		public int ToInt()
		{
			return checked((int)this.ToDouble());
		}

		public int ToInt32()
		{
			return this.ToInt();
		}

		/// <summary>
		/// TRUE and FALSE text, or a number that is not zero.
		/// </summary>
		public bool ToBoolean()
		{
			object resolved = this.GetResolvedValue();
			bool result;

			if (resolved is bool)
				return (bool)resolved;

			if (resolved is string && bool.TryParse((string)resolved, out result))
				return result;

			return this.ToDouble() != 0;
		}

		public DateTime ToDateTime()
		{
			DateTime result;
			if (!this.ToDateTimeHelper(this.Culture, out result, true))
				throw new InvalidCastException();

			return result;
		}

		/// <summary>
		/// Converts without throwing; a number is read as UseExcelValueCompatibility says, text only when parseText.
		/// </summary>
		public bool ToDateTimeHelper(CultureInfo culture, out DateTime result, bool parseText)
		{
			object resolved = this.GetResolvedValue();
			result = DateTime.MinValue;

			if (resolved is DateTime)
			{
				result = (DateTime)resolved;
				return true;
			}

			if (resolved is string)
				return parseText && DateTime.TryParse((string)resolved, culture, DateTimeStyles.None, out result);

			double number;
			if (!this.ToDouble(out number))
				return false;

			try
			{
				result = UseExcelValueCompatibility ? DateTime.FromOADate(number) : new DateTime((long)number);
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		/// <summary>
		/// The text form: TRUE/FALSE, an error's code such as #NUM!, or the value in Culture.
		/// </summary>
		public override string ToString()
		{
			object resolved = this.GetResolvedValue();

			if (resolved is bool)
				return (bool)resolved ? "TRUE" : "FALSE";

			return resolved == null ? string.Empty : Convert.ToString(resolved, this.Culture);
		}

		#endregion // Methods
	}
}
