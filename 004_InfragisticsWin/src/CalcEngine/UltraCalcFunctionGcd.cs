using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns the greatest common divisor.
	/// </summary>
	public class UltraCalcFunctionGcd : BuiltInFunctionBase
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
			// Ranges are expanded into a flat array of arguments, because every parameter can be
			// enumerable.
			UltraCalcValue[] args = this.GetArguments(numberStack, argumentCount, true);
			
			if (args[0].IsError)
				return new UltraCalcValue(args[0].ToErrorValue());

			long result = args[0].ToInt();
			
			// Negative values give #NUM.
			if (result < 0)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			
			// With a single argument, that value is returned as it is.
			if (args.Length == 1)
				return new UltraCalcValue(result);

			for (int i = 1; i < args.Length; ++i)
			{
				UltraCalcValue value = args[i];
				if (value.IsError)
					return new UltraCalcValue(value.ToErrorValue());

				int f = value.ToInt();

				if (f < 0)
					return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

				// The divisor is folded pairwise. For example, gcd(12,18,8) is gcd(6,8) = 2.
				result = GCD(result, f);
			}
            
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
			// Lets every parameter accept a range, so gcd(A1:A5) is treated as five arguments.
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
				return "gcd";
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

		#region Methods

		#region Internal Methods

		/// <summary>
		/// This is Euclid's algorithm, applied recursively. For example, GCD(12,18) goes to
		/// (18,12), then (12,6), then (6,0), giving 6. A zero operand returns the other operand.
		/// </summary>
		internal static long GCD(long num1, long num2)
		{
			if (num2 == 0)
				return num1;

			return GCD(num2, num1 % num2);
		}

		#endregion //Internal Methods

		#endregion //Methods

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionGcd"/> class.
		/// </summary>
		public UltraCalcFunctionGcd()
		{
		}

		#endregion //Constructor
	}
}
