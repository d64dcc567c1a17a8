using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Converts a decimal dollar price into fractional notation. For example, with denominator 16,
	/// 1.125 becomes 1.02, meaning 1 and 2/16.
	/// </summary>
	public class UltraCalcFunctionDollarFr : BuiltInFunctionBase
	{
		#region Overrides - Protected Methods

		/// <summary>
		/// Evaluates the function and returns a value.
		/// </summary>
		/// <param name="numberStack">Stack containing the arguments for the function.</param>
		/// <param name="argumentCount">The number of arguments for the function.</param>
		/// <returns>A computed value or an error value.</returns>
		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			// First argument is the denominator
			UltraCalcValue value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			// The denominator is the last formula argument, so it is popped first. A negative
			// value gives #NUM.
			decimal denominatorValue = value1.ToDecimal();
			if (denominatorValue < 0)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			// The cast truncates toward zero, so 0.5 becomes 0 and is reported as #DIV/0!, and
			// 16.9 acts as 16.
			int denominator = (int)denominatorValue;
			if (denominator == 0)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Div_by_Zero));
			
			// Second argument is the fractional dollar value
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			// The price is the first formula argument. It is read as a double for the arithmetic
			// below.
			double price = value1.ToDouble();

			// Split the dollar value into integral and fractional components
			double integral = MathUtilities.Truncate(price);
			// MathUtilities.Truncate keeps the sign. A negative price therefore gets a negative
			// fractional part, and the sign carries into the result.
			double fractional = price - integral;

			// Convert the fractional part according to the denominator
			fractional *= denominator;
			// Get the base to reduce it non-integral values
			double fractionalBase = CalculateBase(denominator);
			// Reduce fractional value if needed
			fractional /= fractionalBase;
			
			// Combine integral and fractional values back
			price = integral + fractional;
			return new UltraCalcValue(price);
		}

		#endregion //Overrides - Protected Methods

		#region Methods

		#region Internal Methods

		/// <summary>
		/// Returns the smallest power of ten that is at least the denominator. Examples: 8 gives
		/// 10, 16 gives 100, 100 gives 100, and 1 gives 1.
		/// </summary>
		internal static double CalculateBase(int denominator)
		{
			// Get the power of 10 for the number
			double power = Math.Log10(denominator); 
			// Round the power to avoid non-integral numbers
			double roundPower = Math.Round(power);
			// If the power is less than the number, increment it
			double fractionalBase = Math.Pow(10, roundPower);
			// Rounding log10 can land one power too low, for example log10(16) = 1.2 rounds to 1,
			// giving 10. Multiplying by ten makes the base cover every numerator digit.
			if (fractionalBase < denominator)
			{
				fractionalBase *= 10;
			}
			// Round the decimal part of the base to reduce non-integral fractional values
			double roundedFractionalBase = Math.Round(fractionalBase, 0);
			// This value is shared with DollarDe so that the two conversions are exact inverses of
			// each other.
			return roundedFractionalBase;
		}

		#endregion //Internal Methods

		#endregion //Methods

		#region Overrides - Public Properties

		/// <summary>
		/// Gets the name of the function.
		/// </summary>
		/// <remarks>
		/// Corresponds to the literal, case-insensitive function name used in formulas.
		/// </remarks>
		/// <seealso cref="BuiltInFunctionBase.Description"/>
		public override string Name
		{
			get
			{
				return "dollarfr";
			}
		}

		/// <summary>
		/// Gets the minimum number of arguments required by a function.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Corresponds to the minimum number of arguments for this function in Excel. When
		/// calculation formulas that reference this function, a toUltraCalcerror
		/// with a descriptive message is returned if not enough arguments are passed to the function.
		/// </para>
		/// <para class="body">
		/// This property must be overridden if a function supports arguments, or an error will occur.
		/// </para>
		/// </remarks>
		/// <seealso cref="BuiltInFunctionBase.MaxArgs"/>
		public override int MinArgs
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Gets the maximum number of arguments allowed by a function.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Corresponds to the maximum number of arguments for this function in Excel. When
		/// calculation formulas that reference this function, a toUltraCalcerror
		/// with a descriptive message is returned if too many arguments are passed to the function.
		/// </para>
		/// <para class="body">
		/// This property must be overridden if a function supports arguments, or an error will occur.
		/// </para>
		/// </remarks>
		/// <seealso cref="BuiltInFunctionBase.MinArgs"/>
		public override int MaxArgs
		{
			get
			{
				return 2;
			}
		}

		#endregion //Overrides-Public Properties

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionDollarFr"/> class.
		/// </summary>
		public UltraCalcFunctionDollarFr()
		{
		}

		#endregion //Constructor
	}
}
