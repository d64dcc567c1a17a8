using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Calculates a number greater or equal to, but closest to alpha using the cumulative binomial distribution.
	/// </summary>
	public class UltraCalcFunctionCritBinom : BuiltInFunctionBase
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
			// 1st argument is the criterion value (alpha)
			UltraCalcValue value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			// The criterion alpha is the last formula argument, so it is popped first.
			double alpha = value1.ToDouble();
			
			// 2nd argument is the probability of success
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			double probability = value1.ToDouble();

			//
			// 3rd argument is the number of trials
			//
			value1 = numberStack.Pop();
			if (value1.IsError)
				return new UltraCalcValue(value1.ToErrorValue());
			int trials = (int)value1.ToDecimal();

			// Probability and alpha must both lie strictly between 0 and 1. The boundary values
			// themselves give #NUM.
			if (trials < 0 || probability <= 0 || probability >= 1 || alpha <= 0 || alpha >= 1)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
			
			int k = 0;
			// For 1030 or more trials, the search starts from a normal-approximation guess and
			// then steps one value at a time, using relative weights like those in BinomDist.
			if (trials >= 1030)
			{
				double smallValue = Math.Pow(10, -12);
				int n = trials;
				double p = probability;

				//find initial guess (x)
				//based on z = (x-np)/(sqrt(np(1-p))
				//where z is approximated through fourier - bessel functions (Abramowitz and Stegun)
				//8 digits of accuracy for 0.0 < p <= .5
				//7 digits of accuracy for .5 < p
				double z;
				// This is a rational approximation of the inverse normal, giving z for a
				// lower-tail probability of alpha. The upper branch mirrors it using 1 - alpha.
				if (alpha <= .5)
				{
					double t = Math.Sqrt(Math.Log(1 / (alpha * alpha)));
					z = -t + (2.515517 + 0.802853 * t + 0.010328 * t * t) /
						(1 + 1.432788 * t + 0.189269 * t * t + 0.001308 * t * t * t);
				}
				else
				{
					double t = Math.Sqrt(Math.Log(1 / Math.Pow(1 - alpha, 2)));
					z = t - (2.515517 + 0.802853 * t + 0.010328 * t * t) /
						(1 + 1.432788 * t + 0.189269 * t * t + 0.001308 * t * t * t);
				}
				

				// The guess is x = floor(np + z * sqrt(np(1-p))). It is clamped to the range 0 to
				// n, so the loops below index only valid counts.
				int x = (int)Math.Floor(n * p + z * Math.Sqrt(n * p * (1 - p)));

				//parameters are invalid.
				//we ensure results are always a number in 0.0 <= n <= trials <= max int,
				if (x < 0)
					x = 0;
				else if (x > n)
					x = n;

				// Mode of binomial dist B(n,p). Is the value that is greatest in distribution B(n,p)
				int m = (int)(n * p);
				// fSumX collects the weight at x, and fSumXLessEqualX collects the weights at or
				// below x. Both are relative to the mode, whose weight is 1.
				double fSum = 0;
				double fSumX = 0;
				double fSumXLessEqualX = 0;

				//first sum the mode
				fSum++;
				if (m == x)
					fSumX++;
				if (m <= x)
					fSumXLessEqualX++;

				// Mode probability
				double fModeP = 1;

				//sum greater than m
				bool bDone = false;
				for (int j = m + 1; !bDone && j <= n; j++)
				{
					//precalculated, faster, sum
					double fTemp = fModeP * (n - j + 1) * p / (j * (1 - p));
					fSum += fTemp;

					if (j == x)
						fSumX += fTemp;

					if (j <= x)
						fSumXLessEqualX += fTemp;

					//if the difference is smaller than tolerance then we are done.
					if (fTemp <= smallValue)
						bDone = true;

					fModeP = fTemp;
				}
				//sum less than m
				fModeP = 1;
				bDone = false;
				for (int j = m - 1; !bDone && j >= 0; j--)
				{
					//precalculated, faster, sum
					double fTemp = fModeP * (j + 1) * (1 - p) / ((n - j) * p);
					fSum += fTemp;

					if (j == x)
						fSumX += fTemp;

					if (j <= x)
						fSumXLessEqualX += fTemp;

					//if the difference is smaller than tolerance then we are done.
					if (fTemp <= smallValue)
						bDone = true;

					fModeP = fTemp;
				}

				// After normalization, fTemp1 = P(X = x), fTemp2 = P(X <= x), and fTemp3 = P(X <
				// x).
				double fTemp1 = fSumX / fSum;
				double fTemp2 = fSumXLessEqualX / fSum;
				double fTemp3 = fTemp2 - fTemp1;

				// The answer is the x with P(X < x) < alpha <= P(X <= x). Each step moves x by one
				// toward that condition, updating the three probabilities from the term ratio.
				while (true)
				{
					//rate of cumulative binomial term growth or decrease
					if (fTemp3 < alpha && fTemp2 >= alpha)
					{
						//return value
						k = x;
						break;
					}
					else if (fTemp3 < alpha && fTemp2 < alpha)
					{
						//fast cumulative binomial iteration
						//x increasing...
						double fNextP = fTemp1 * (n - x) * p / (x + 1) / (1 - p);

						fTemp3 = fTemp2;
						fTemp2 += fNextP;
						fTemp1 = fNextP;
						x++;
					}
					else if (fTemp3 > alpha && fTemp2 > alpha)
					{
						//fast cumulative binomial iteration
						//x decreasing...
						double fNextP = fTemp1 * x * (1 - p) / (n - x + 1) / p;

						fTemp2 = fTemp3;
						fTemp3 -= fNextP;
						fTemp1 = fNextP;
						x--;
					}
					else break;
				}
			}
			else //original code as a backup in case Tolerance assuptions dont hold.
			{
				// Calculate the critical value by successive summation of terms of the binomial distribution
				double sum = 0;
				// The sum runs from k = 0 upward and stops at the first k whose cumulative
				// probability reaches alpha. If it never does, the loop ends with k equal to
				// trials + 1.
				k = 0;
				for (; k <= trials; k++)
				{
					sum += UltraCalcFunctionBinomDist.BinomialProbabilityMass(k, trials, probability);
					if (sum >= alpha)
						break;
				}
			}
			
			return new UltraCalcValue(k);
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
				return "critbinom";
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
				return 3;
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
				return 3;
			}
		}

		#endregion //Overrides-Public Properties

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionCritBinom"/> class.
		/// </summary>
		public UltraCalcFunctionCritBinom()
		{
		}

		#endregion //Constructor
	}
}
