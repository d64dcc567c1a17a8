using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns a random number greater or equal to a lower-bound and lesser or equal to an upper-bound.
	/// </summary>
	public class UltraCalcFunctionRandBetween : BuiltInFunctionBase
	{
		/// <summary>
		/// A Random instance is created for each function object and reused across evaluations, so
		/// repeated calls continue one sequence rather than reseeding each time.
		/// </summary>
		private Random random = new Random();

		/// <summary>
		/// Identifies a function that is always dirty. Always dirty functions always cause
		/// values referencing them to be recalculated.
		/// </summary>
		public override bool IsAlwaysDirty
		{
			// Formulas that use this function are recalculated on every pass, so each
			// recalculation produces a fresh random value.
			get { return true; }
		}

		#region Overrides - Protected Methods

		/// <summary>
		/// Evaluates the function and returns a value.
		/// </summary>
		/// <param name="numberStack">Stack containing the arguments for the function.</param>
		/// <param name="argumentCount">The number of arguments for the function.</param>
		/// <returns>A computed value or an error value.</returns>
		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			// First argument is the upper bound
			UltraCalcValue value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			// The upper bound is the last formula argument, so it is popped first.
			int lowerBound, upperBound = value1.ToInt();

			// Second argument is the lower bound
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			// Both bounds are converted with ToInt before they are compared.
			lowerBound = value1.ToInt();

			// NOTE: upperBound must be greater or equal to lowerBound, otherwise throw num error
			if (upperBound < lowerBound)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			// Random.Next excludes its upper limit, so the + 1 makes the upper bound itself a
			// possible result. When the bounds are equal, that value is always returned.
			return new UltraCalcValue(random.Next(lowerBound, upperBound + 1));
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
				return "randbetween";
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
		/// Creates a new instance of <see cref="UltraCalcFunctionRandBetween"/> class.
		/// </summary>
		public UltraCalcFunctionRandBetween()
		{
		}

		#endregion //Constructor
	}
}
