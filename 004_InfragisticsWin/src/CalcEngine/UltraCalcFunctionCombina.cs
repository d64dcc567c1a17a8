using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns the number of combinations (with repetitions) for a given number of items.
	/// </summary>
	public class UltraCalcFunctionCombina : BuiltInFunctionBase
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
			// First argument is the number of items to be chosen from the number argument
			UltraCalcValue value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			// The number chosen comes off the stack first, because it is the second formula
			// argument.
			decimal numberChosenDecimal = value1.ToDecimal();

			// Second argument is the number of items
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			decimal number = value1.ToDecimal();

			int numberChosen = (int)numberChosenDecimal;
			int n = (int)number;

			// Excel spec says the numbers must be non-negative integers
			// and "the number of items" must not be zero if "the number chosen" is not
			if (number < 0 || numberChosenDecimal < 0 ||
				(n == 0 && numberChosen > 0))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			double result = 
				UltraCalcFunctionCombin.Combinations(n, numberChosen, true);

			if (Double.IsNaN(result))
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
				return "combina";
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
		/// Creates a new instance of <see cref="UltraCalcFunctionCombina"/> class.
		/// </summary>
		public UltraCalcFunctionCombina()
		{
		}

		#endregion //Constructor
	}
}
