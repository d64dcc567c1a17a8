using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns the number of combinations for a given number of items.
	/// </summary>
	public class UltraCalcFunctionCombin : BuiltInFunctionBase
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
			// The number chosen is the last formula argument, so it is popped first.
			decimal numberChosenDecimal = value1.ToDecimal();

			// Second argument is the number of items
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			decimal number = value1.ToDecimal();

			// Both values are truncated toward zero before they are compared. The sign tests below
			// use the untruncated decimals, so -0.5 is still rejected.
			int numberChosen = (int)numberChosenDecimal;
			int n = (int)number;
			
			// Excel spec says the numbers must be non-negative integers
			// and "the number chosen" must be lesser than or equal to "the number"
			if (number < 0 || numberChosenDecimal < 0 || n < numberChosen)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			// A NaN result from the large-number path is reported as #NUM.
			double result = Combinations(n, numberChosen, false);
			if (Double.IsNaN(result))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			return new UltraCalcValue(result);
		}

		#endregion //Overrides - Protected Methods

		#region Methods

		#region Internal Methods

        /// <summary>
        /// Scratch stacks are kept per thread and reused on each call, which avoids allocating a
        /// new stack every time. Because they are ThreadStatic, concurrent evaluations on different
        /// threads never share them.
        /// </summary>
        [ThreadStatic]
        private static System.Collections.Generic.Stack<int> _tempKs;

        [ThreadStatic]
        private static System.Collections.Generic.Stack<int> _tempNs;

        /// <summary>
        /// When withRepetitions is true, the count becomes C(n+k-1, k). For example, combina(4,3) =
        /// C(6,3) = 20.
        /// </summary>
        internal static double Combinations(int number, int numberChosen, bool withRepetitions)
		{
			if (withRepetitions)
				number = number + numberChosen - 1;

			// Up to 170 the direct factorial formula stays within double range. For example,
			// C(5,2) = 120 / (2 * 6) = 10. Above that, the iterative path is used.
			if (number <= 170)
			{
				double numberFactorial = UltraCalcFunctionFact.Factorial(number);
				double numberChosenFactorial = UltraCalcFunctionFact.Factorial(numberChosen);
				int remainingItems = number - numberChosen;
				double remainingItemsFactorial = UltraCalcFunctionFact.Factorial(remainingItems);

				double result = numberFactorial / 
					(numberChosenFactorial * remainingItemsFactorial);

				return result;
			}
			
			return LargeCombinations(number, numberChosen);
		}

		/// <summary>
		/// Returns NaN when k exceeds n, which callers turn into #NUM.
		/// </summary>
		private static double LargeCombinations(int n, int k)
		{
			if (k > n)
				return Double.NaN;

            if (_tempKs == null)
                _tempKs = new System.Collections.Generic.Stack<int>();
            else
                _tempKs.Clear();

            if (_tempNs == null)
                _tempNs = new System.Collections.Generic.Stack<int>();
            else
                _tempNs.Clear();

			double r = 1;

			while (k > 0)
			{
				// Using n-k whenever k is more than half of n gives the same result with fewer
				// factors to multiply.
				if (k > n / 2)
					k = n-k;
				else
				{
                    _tempKs.Push(k);
                    _tempNs.Push(n);
					
					n--;
					k--;
				}
			}

			// The pairs are unwound from the smallest n upward. Each step yields C(tempN, tempR),
			// an integer, which keeps rounding small. For example, C(200,2) pushes (200,2) then
			// (199,1), and unwinds to 199, then 200*199/2 = 19900.
			while (_tempNs.Count > 0)
			{
                var tempN = _tempNs.Pop();
                var tempR = _tempKs.Pop();

                r = tempN * r / tempR;
			}

			return r;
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
				return "combin";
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
		/// Creates a new instance of <see cref="UltraCalcFunctionCombin"/> class.
		/// </summary>
		public UltraCalcFunctionCombin()
		{
		}

		#endregion //Constructor
	}
}
