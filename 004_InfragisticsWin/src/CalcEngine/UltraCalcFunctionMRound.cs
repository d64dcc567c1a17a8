using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns a number rounded to the desired multiple.
	/// </summary>
	public class UltraCalcFunctionMRound : BuiltInFunctionBase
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
			// The value popped first is the last formula argument.
			double number = value1.ToDouble();

			// Second argument is the multiple of number to round to
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			double multiple = value1.ToDouble();

			// Number and multiple must have the same sign
			if ((multiple < 0 && number > 0) || (multiple > 0 && number < 0))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			// The argument order here matches MRound's parameter list, so rounding applies as that
			// method defines it.
			double result = MRound(multiple, number);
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
				return "mround";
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

		#region Methods

		#region Internal Methods

		/// <summary>
		/// Computes floor(number / multiple + 0.5) * multiple, which rounds half away from zero for
		/// positive quotients. For example, (10, 3) gives floor(3.83) * 3 = 9. A zero divisor gives
		/// infinity or NaN, and the method returns 0 in that case.
		/// </summary>
		internal static double MRound(double number, double multiple)
		{
			double div = number / multiple;
			if (Double.IsInfinity(div) || Double.IsNaN(div))
				return 0;
			// Add 0.5 in order for Floor to result in value we expect (roundUp, don't truncate)
			div += 0.5;
			
			div = Math.Floor(div);
			return div * multiple;
		}
        
		#endregion //Internal Methods

		#endregion Methods

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionMRound"/> class.
		/// </summary>
		public UltraCalcFunctionMRound()
		{
		}

		#endregion //Constructor
	}
}
