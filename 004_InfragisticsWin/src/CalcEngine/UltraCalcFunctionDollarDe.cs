using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Converts a fractional dollar price into a decimal. For example, with denominator 16, 1.02
	/// becomes 1.125. It is the inverse of DollarFr.
	/// </summary>
	public class UltraCalcFunctionDollarDe : BuiltInFunctionBase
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
			// The denominator is popped first, because it is the last formula argument. Negative
			// values give #NUM.
			decimal denominatorValue = value1.ToDecimal();
			if (denominatorValue < 0)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			// The cast truncates. Denominators below 1 become 0 and give #DIV/0!.
			int denominator = (int)denominatorValue;
			if (denominator == 0)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Div_by_Zero));
			
			// Second argument is the fractional dollar value
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			double price = value1.ToDouble();

			// Split the dollar value into integral and fractional components
			double integral = MathUtilities.Truncate(price);
			// The fractional part keeps the sign of the price, so negative prices stay negative.
			double fractional = price - integral;

			// Convert the fractional part to be fractional value after conversion
			// and get the base to scale it (round it) back to non-integral values
			fractional /= denominator;
			// Dividing by the denominator and then scaling by the same base DollarFr divides by
			// reverses that conversion. Example with denominator 16: 0.02 / 16 * 100 = 0.125.
			double fractionalBase = UltraCalcFunctionDollarFr.CalculateBase(denominator);
			fractional *= fractionalBase;
			
			// Combine integral and fractional values back
			price = integral + fractional;
			return new UltraCalcValue(price);
		}

		#endregion //Overrides - Protected Methods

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
				return "dollarde";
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
		/// Creates a new instance of <see cref="UltraCalcFunctionDollarDe"/> class.
		/// </summary>
		public UltraCalcFunctionDollarDe()
		{
		}

		#endregion //Constructor
	}
}
