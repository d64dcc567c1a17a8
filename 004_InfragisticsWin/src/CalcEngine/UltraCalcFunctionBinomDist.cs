using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns the individual term binomial distribution probability.
	/// </summary>
	public class UltraCalcFunctionBinomDist : BuiltInFunctionBase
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
			// First argument is the cumulative Boolean argument
			UltraCalcValue value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			// The cumulative flag is the last formula argument, so it is popped first.
			bool cumulative = value1.ToBoolean();

			// Second argument is the probability of success
			//
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			double probability = value1.ToDouble();

			//
			// Third argument is the number of Bernoulli argument trials
			//
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			// The trial count and the success count are truncated toward zero by the integer cast.
			int trials = (int)value1.ToDecimal();

			//
			// Fourth argument is the number of successes in trials
			//
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			int numberUpper = (int)value1.ToDecimal();

			// In cumulative mode the sum runs over successes 0 through the given number. Otherwise
			// it covers only that single term.
			return BinomDist(trials, probability, cumulative ? 0 : numberUpper, numberUpper);
		}

		#endregion //Overrides - Protected Methods

		#region Methods

		#region Internal Methods

		/// <summary>
		/// Sums the binomial probabilities for successes numberLower through numberUpper. Any bound
		/// or probability outside its valid range gives #NUM.
		/// </summary>
		internal static UltraCalcValue BinomDist(int trials, double probability, int numberLower, int numberUpper)
		{
			// Excel spec says the numbers the numbers must be non-negative integers
			if (numberLower < 0 ||
				numberLower > trials ||
				probability < 0 ||
				probability > 1 ||
				numberLower > numberUpper ||
				numberUpper > trials)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			double result = 0;

			// For 1030 or more trials the exact terms would overflow. Instead, the probabilities
			// are computed relative to the mode, whose weight is 1, and the final ratio normalizes
			// them.
			if (trials >= 1030)
			{
				// The number of calculations can be approximated using this algorihtm
				// for large number of trials
				double fTol = Math.Pow(10, -12);
				
				// Sum
				double fSum = 0;
				// Sum from k1 to kTwo
				double fSumFromkOneTokTwo = 0;
				
				// Limits
				int kOne = numberLower;
				// With cumulative off, kOne equals kTwo, so only one term is collected in the
				// limits sum.
				int kTwo = numberUpper;
				// Number of trials
				int n = trials;
				// Probability of success in one trial
				double p = probability;

				// Mode of binomial dist B(n,p). Is the value that is greatest in distribution B(n,p)
				int nModus = (int)(n * p);
				// Sum the mode
				fSum++;
				// If mode is within the summation limits the sum it to the function limit sum
				if (kOne <= nModus && nModus <= kTwo)
					fSumFromkOneTokTwo++;

				// Mode probability
				double fModeP = 1;

				// Iterate from the mode to largest possible case k = n (doing about half of calcs)
				bool bDone = false;
				// Each term comes from the previous one by the ratio P(k)/P(k-1) = (n-k+1)p /
				// (k(1-p)). The walk stops once a relative term drops to 1e-12 or below.
				for (int k = nModus + 1; !bDone && k <= n; k++)
				{
					// Precalculated formula for current mode
					double fProb = fModeP * (n - k + 1) * p / (k * (1 - p));
					fSum += fProb;

					// Check limits sum
					if (kOne <= k && k <= kTwo)
						fSumFromkOneTokTwo += fProb;

					// If the difference is smaller than the tolerance we can finish
					if (fProb <= fTol)
						bDone = true;

					// Set mode probability for the precalculated form iteration
					fModeP = fProb;
				}

				// Iterate from the mode to smallest possible case k = 0 (doing about half of calcs)
				fModeP = 1;
				bDone = false;
				// Walking downward uses the inverse ratio (k+1)(1-p) / ((n-k)p). The stopping
				// tolerance is the same as for the upward walk.
				for (int k = nModus - 1; !bDone && k >= 0; k--)
				{
					// Precalculated formula for current mode
					double fProb = fModeP * (k + 1) * (1 - p) / ((n - k) * p);
					fSum += fProb;

					// Check limits sum
					if (kOne <= k && k <= kTwo)
						fSumFromkOneTokTwo += fProb;

					// If the difference is smaller than the tolerance we can finish
					if (fProb <= fTol)
						bDone = true;

					// Set mode probability for the precalculated form iteration
					fModeP = fProb;
				}

				// Get the result
				result = fSumFromkOneTokTwo / fSum;
			}
			else //slow calculating probability.
			{
				// The loop stops early once the sum becomes NaN, and that result is mapped to
				// #NUM.
				for (int i = numberLower; i <= numberUpper && !Double.IsNaN(result); i++)
				{
					result += BinomialProbabilityMass(i, trials, probability);
				}
			}

			if (Double.IsNaN(result))
				return  new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			return new UltraCalcValue(result);
		}

		internal static double BinomialProbabilityMass(int number, int trials, double probability)
		{
			// This gives C(n,k) * p^k * (1-p)^(n-k), the probability of exactly k successes.
			double result = UltraCalcFunctionCombin.Combinations(trials, number, false);
			return result * Math.Pow(probability, number) * Math.Pow((1 - probability), (trials - number));
		}

		#endregion //Internal Methods

		#endregion Methods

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
				return "binomdist";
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
				return 4;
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
				return 4;
			}
		}

		#endregion //Overrides-Public Properties

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionBinomDist"/> class.
		/// </summary>
		public UltraCalcFunctionBinomDist()
		{
		}

		#endregion //Constructor
	}
}
