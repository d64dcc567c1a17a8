using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns the multinomial of a set of numbers.
	/// </summary>
	public class UltraCalcFunctionMultinomial : BuiltInFunctionBase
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
			// Ranges are flattened. Each value contributes to both the running total and the
			// denominator.
			UltraCalcValue[] args = this.GetArguments(numberStack, argumentCount, true);

			int total = 0;
			double denominator = 1;

			for (int i = 0; i < args.Length; ++i)
			{
				UltraCalcValue value = args[i];
				if (value.IsError)
					return new UltraCalcValue(value.ToErrorValue());
				
				// Values are converted with ToInt. Negative counts give #NUM.
				int number = value.ToInt();
				// If number is less than zero, return a num error
				if (number < 0)
					return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

				total += number;
				denominator *= UltraCalcFunctionFact.Factorial(number);
			}

			// The result is (sum of the values)! divided by the product of the factorials of the
			// values. For example, (2,3,4) gives 9! / (2! 3! 4!) = 362880 / 288 = 1260.
			double numerator = UltraCalcFunctionFact.Factorial(total);
			double result = numerator / denominator;

			return new UltraCalcValue(result);
		}

		#endregion //Overrides - Protected Methods

		#region Overrides - Public Properties

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <param name="parameterIndex"></param>
		/// <returns></returns>
		public override bool CanParameterBeEnumerable(int parameterIndex)
		{
			return true;
		}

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
				return "multinomial";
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
				return Int32.MaxValue;
			}
		}

		#endregion //Overrides-Public Properties

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionMultinomial"/> class.
		/// </summary>
		public UltraCalcFunctionMultinomial()
		{
		}

		#endregion //Constructor
	}
}
