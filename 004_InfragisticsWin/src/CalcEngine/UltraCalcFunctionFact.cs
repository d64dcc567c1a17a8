using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns the factorial of a number.
	/// </summary>
	public class UltraCalcFunctionFact : BuiltInFunctionBase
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
			// Negative input gives #NUM. Fractions are truncated by the cast below, so 5.9 acts as
			// 5.
			decimal f1 = value1.ToDecimal();
			if (f1 < 0)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			int number = (int)f1;
			// Results above 170! overflow double to infinity. That case is reported as #NUM
			// instead of returning infinity.
			double result = Factorial(number);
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
				return "fact";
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

		#region Methods

		#region Internal Methods

		/// <summary>
		/// This is the ordinary factorial, the step-1 case of the general product below.
		/// </summary>
		internal static double Factorial(int number)
		{
			return Factorial(number, 1);
		}

		/// <summary>
		/// Multiplies number, number - step, and so on, down to the last term greater than 1. Step
		/// 1 gives n!. Step 2 gives the double factorial: 7 gives 7*5*3 = 105, and 6 gives 6*4*2 =
		/// 48. An input of 0 or 1 yields 1. A negative input also yields 1, because the loop never
		/// runs.
		/// </summary>
		internal static double Factorial(int number, int step)
		{
			// If number is zero, treat it as one
			if (number == 0)
				number = 1;

			// Multiply the terms in a loop to compute the factorial
			double result = 1;
			for (int i = number; i > 1; i -= step)
				result *= i;

			return result;
		}
        
		#endregion //Internal Methods

		#endregion //Methods

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionFact"/> class.
		/// </summary>
		public UltraCalcFunctionFact()
		{
		}

		#endregion //Constructor
	}
}
