using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns the double factorial of a number.
	/// </summary>
	public class UltraCalcFunctionFactDouble : BuiltInFunctionBase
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
			// First argument is the number
			UltraCalcValue value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			// Negative input gives #NUM. Fractional input is truncated toward zero by the cast
			// below.
			decimal f1 = value1.ToDecimal();
			if (f1 < 0)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			int number = (int)f1;
			// Step 2 multiplies only the terms that have the same parity as the input.
			double result = UltraCalcFunctionFact.Factorial(number, 2);
			// NOTE: Factorial(170) is the largest number that will not cause a double overflow calculation exception
			if (Double.IsInfinity(result))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			
			return new UltraCalcValue(result);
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
				return "factdouble";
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
				return 1;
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
				return 1;
			}
		}

		#endregion //Overrides-Public Properties

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionFactDouble"/> class.
		/// </summary>
		public UltraCalcFunctionFactDouble()
		{
		}

		#endregion //Constructor
	}
}
