using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns the least common multiple.
	/// </summary>
	public class UltraCalcFunctionLcm : BuiltInFunctionBase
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
			// Ranges are flattened into individual arguments before the fold.
			UltraCalcValue[] args = this.GetArguments(numberStack, argumentCount, true);
			
			if (args[0].IsError)
				return new UltraCalcValue(args[0].ToErrorValue());

			long result = args[0].ToInt();
			
			// Negative values give #NUM. A single argument is returned as it is.
			if (result < 0)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			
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

				// The multiple is folded pairwise. For example, lcm(4,6,10) is lcm(12,10) = 60.
				result = LCM(result, f);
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
			// Every parameter accepts a range, which GetArguments expands.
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
				return "lcm";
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
		/// Computes a*b / gcd(a,b). For example, LCM(4,6) = 24 / 2 = 12. A single zero yields 0.
		/// Both zero is handled first, so the division never sees a zero divisor.
		/// </summary>
		internal static long LCM(long num1, long num2)
		{
			if (num1 == 0 && num2 == 0)
				return 0;

			return checked(num1 * num2) / UltraCalcFunctionGcd.GCD(num1, num2);
		}

		#endregion //Internal Methods

		#endregion //Methods

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionLcm"/> class.
		/// </summary>
		public UltraCalcFunctionLcm()
		{
		}
        
		#endregion //Constructor
	}
}
