/*
 * Checks the calc engine's spreadsheet functions by evaluating each one on literal arguments
 * through Eval from Tests.Calc. Each result is compared with the expected value, or with the error
 * code that IsError expects. Ranges built by TestReference.Range and error arguments built by
 * Error show how functions expand ranges, skip blanks and pass errors on. One test turns on the
 * static UltraCalcValue compatibility flags and turns them off again in finally, because those
 * flags are process-wide and would otherwise carry into later tests.
 */
using System;
using Infragistics.Win.CalcEngine;
using Xunit;
using static Tests.Calc;

namespace Tests
{
	public class CalcFunctionTests
	{
		[Fact]
		public void DateAndTimeFunctions()
		{
			// A month out of range rolls into the year: month 14 of 2008 is February 2009.
			Assert.Equal(new DateTime(2009, 2, 1), Eval(new UltraCalcFunctionDate(), 2008, 14, 1).ToDateTime());
			// Month 0 is December of the year before.
			Assert.Equal(new DateTime(2007, 12, 15), Eval(new UltraCalcFunctionDate(), 2008, 0, 15).ToDateTime());
			// Day 0 is the last day of the month before, so March 0 of 2008 is February 29 of that
			// leap year.
			Assert.Equal(new DateTime(2008, 2, 29), Eval(new UltraCalcFunctionDate(), 2008, 3, 0).ToDateTime());
			// In the US method, a start day of 30 makes an end day of 31 count as 30: (3-1)*30 +
			// (30-30) = 60.
			Assert.Equal(60.0, Eval(new UltraCalcFunctionDays360(), new DateTime(2008, 1, 30), new DateTime(2008, 3, 31)).ToDouble());
			// The start day is 15, which is under 30, so the end day stays 31: 60 + (31-15) = 76.
			Assert.Equal(76.0, Eval(new UltraCalcFunctionDays360(), new DateTime(2008, 1, 15), new DateTime(2008, 3, 31)).ToDouble());
			// With true (the European method), day 31 always counts as 30: 60 + (30-15) = 75.
			Assert.Equal(75.0, Eval(new UltraCalcFunctionDays360(), new DateTime(2008, 1, 15), new DateTime(2008, 3, 31), true).ToDouble());
			Assert.Equal(15, Eval(new UltraCalcFunctionDay(), "2008-03-15").ToInt());
			Assert.Equal(3, Eval(new UltraCalcFunctionMonth(), new DateTime(2008, 3, 15)).ToInt());
			Assert.Equal(new DateTime(2008, 3, 15), Eval(new UltraCalcFunctionDateValue(), "2008-03-15").ToDateTime());
			IsError(UltraCalcErrorCode.Value, Eval(new UltraCalcFunctionDateValue(), "not a date"));

			// TIME gives ticks, which HOUR, MINUTE and SECOND read back as a time.
			UltraCalcValue time = Eval(new UltraCalcFunctionTime(), 13, 45, 10);
			Assert.Equal(13, Eval(new UltraCalcFunctionHour(), time).ToInt());
			Assert.Equal(45, Eval(new UltraCalcFunctionMinute(), time).ToInt());
			Assert.Equal(10, Eval(new UltraCalcFunctionSecond(), time).ToInt());
			Assert.Equal(new TimeSpan(18, 30, 0), Eval(new UltraCalcFunctionTimeValue(), new DateTime(2008, 1, 1, 18, 30, 0)).ToDateTime().TimeOfDay);
		}

		[Fact]
		public void DatesAsSpreadsheetSerialsInCompatibilityMode()
		{
			try
			{
				UltraCalcValue.UseExcelValueCompatibility = true;
				UltraCalcValue.UseExcelFunctionCompatibility = true;

				// In compatibility mode TIME gives a fraction of a day: 18 hours is 0.75.
				Assert.Equal(0.75, Eval(new UltraCalcFunctionTime(), 18, 0, 0).ToDouble(), 12);
				// Hours past 24 wrap around, so 25:00 is 1/24.
				Assert.Equal(1.0 / 24, Eval(new UltraCalcFunctionTime(), 25, 0, 0).ToDouble(), 12);
				Assert.Equal(1, Eval(new UltraCalcFunctionDay(), 39448).ToInt());
				Assert.Equal(2008, Eval(new UltraCalcFunctionYear(), 39448).ToInt());
				// A year of 108 is read as 2008, whose January 1 is serial 39448, the same serial
				// that DAY and YEAR read above.
				Assert.Equal(39448.0, Eval(new UltraCalcFunctionDate(), 108, 1, 1).ToDouble());
				// A null argument counts as serial 0 rather than as an error.
				Assert.Equal(0, Eval(new UltraCalcFunctionDay(), (object)null).ToInt());
			}
			finally
			{
				UltraCalcValue.UseExcelValueCompatibility = false;
				UltraCalcValue.UseExcelFunctionCompatibility = false;
			}
		}

		[Fact]
		public void FinancialFunctions()
		{
			// From February 15 to May 15, 2008 is 90 days; with basis 2 (actual/360) the rate is
			// (1014420-1000000)/1000000 * 360/90 = 0.05768.
			Assert.Equal(0.05768, Eval(new UltraCalcFunctionIntRate(), new DateTime(2008, 2, 15), new DateTime(2008, 5, 15), 1000000, 1014420, 2).ToDouble(), 10);
			// The 02 after the point is 2 sixteenths: 1 + 2/16 = 1.125.
			Assert.Equal(1.125, Eval(new UltraCalcFunctionDollarDe(), 1.02, 16).ToDouble(), 10);
			Assert.Equal(1.02, Eval(new UltraCalcFunctionDollarFr(), 1.125, 16).ToDouble(), 10);
			// A settlement date after the maturity date gives a Num error.
			IsError(UltraCalcErrorCode.Num, Eval(new UltraCalcFunctionIntRate(), new DateTime(2008, 5, 15), new DateTime(2008, 2, 15), 1000000, 1014420));
		}

		[Fact]
		public void StatisticalFunctionsExpandRanges()
		{
			Assert.Equal(2.0, Eval(new UltraCalcFunctionMedian(), 3, 1, 2).ToDouble());
			// The null in the range is skipped, which leaves {4,1,3,2}, whose median is (2+3)/2.
			Assert.Equal(2.5, Eval(new UltraCalcFunctionMedian(), TestReference.Range(4, null, 1, 3, 2)).ToDouble());
			// The range expands into the other arguments as 1,2,3,4: mean 2.5, squared deviations
			// sum to 5, and the sample variance is 5/3.
			Assert.Equal(5.0 / 3, Eval(new UltraCalcFunctionVar(), TestReference.Range(1, 2), 3, 4).ToDouble(), 12);
			Assert.Equal(2.138089935299395, Eval(new UltraCalcFunctionStdev(), 2, 4, 4, 4, 5, 5, 7, 9).ToDouble(), 12);
			// C(10,6)/2^10 = 210/1024.
			Assert.Equal(0.205078125, Eval(new UltraCalcFunctionBinomDist(), 6, 10, 0.5, false).ToDouble(), 12);
			Assert.Equal(0.828125, Eval(new UltraCalcFunctionBinomDist(), 6, 10, 0.5, true).ToDouble(), 12);
			// The cumulative probability for 6 trials first reaches 0.75 at k=4 (57/64).
			Assert.Equal(4, Eval(new UltraCalcFunctionCritBinom(), 6, 0.5, 0.75).ToInt());
			Assert.Equal(4, Eval(new UltraCalcFunctionCritBinom(), 1030, 0.01, 0.01).ToInt());
			IsError(UltraCalcErrorCode.Ref, Eval(new UltraCalcFunctionMedian(), TestReference.Range(1, new UltraCalcErrorValue(UltraCalcErrorCode.Ref))));
			// A range that holds no numbers gives a Num error.
			IsError(UltraCalcErrorCode.Num, Eval(new UltraCalcFunctionMedian(), TestReference.Range(null, null)));
		}

		[Fact]
		public void MathFunctions()
		{
			Assert.Equal(120.0, Eval(new UltraCalcFunctionFact(), 5).ToDouble());
			Assert.Equal(105.0, Eval(new UltraCalcFunctionFactDouble(), 7).ToDouble());
			Assert.Equal(120.0, Eval(new UltraCalcFunctionCombin(), 10, 3).ToDouble());
			Assert.Equal(20.0, Eval(new UltraCalcFunctionCombina(), 4, 3).ToDouble());
			Assert.Equal(6.0, Eval(new UltraCalcFunctionGcd(), 12, 18).ToDouble());
			// The two arguments are coprime, so the product 9999900000 must come out whole even
			// though it lies beyond the Int32 range.
			Assert.Equal(9999900000.0, Eval(new UltraCalcFunctionLcm(), 100000, 99999).ToDouble());
			Assert.Equal(60.0, Eval(new UltraCalcFunctionLcm(), TestReference.Range(4, 6), 10).ToDouble());
			IsError(UltraCalcErrorCode.DivByZero, Eval(new UltraCalcFunctionGcd(), 4, Error(UltraCalcErrorCode.DivByZero)));
			IsError(UltraCalcErrorCode.DivByZero, Eval(new UltraCalcFunctionLcm(), 4, Error(UltraCalcErrorCode.DivByZero)));
			// 9!/(2!·3!·4!) = 362880/288 = 1260.
			Assert.Equal(1260.0, Eval(new UltraCalcFunctionMultinomial(), 2, 3, 4).ToDouble());
			// The nearest multiple of 3 to 10 is 9.
			Assert.Equal(9.0, Eval(new UltraCalcFunctionMRound(), 10, 3).ToDouble(), 12);
			Assert.Equal(180.0, Eval(new UltraCalcFunctionDegrees(), Math.PI).ToDouble(), 12);
			Assert.Equal(Math.PI, Eval(new UltraCalcFunctionRadians(), 180).ToDouble(), 12);
			Assert.InRange(Eval(new UltraCalcFunctionRandBetween(), 3, 5).ToDouble(), 3, 5);
			Assert.True(new UltraCalcFunctionRandBetween().IsAlwaysDirty);
		}

		[Fact]
		public void ComplexNumberFunctions()
		{
			Assert.Equal("2i", Eval(new UltraCalcFunctionImSqrt(), "-4").ToString());
			// The root of 4j is 2 at 45°, giving √2+√2j; the j suffix of the input is kept in the
			// result.
			Assert.Equal("1.4142135623731+1.4142135623731j", Eval(new UltraCalcFunctionImSqrt(), "4j").ToString());
			// (2+3i)² = 4 + 12i - 9.
			Assert.Equal("-5+12i", Eval(new UltraCalcFunctionImPower(), "2+3i", 2).ToString());
			Assert.Equal("-7.61923172032141-6.548120040911i", Eval(new UltraCalcFunctionImSin(), "4+3i").ToString());
			IsError(UltraCalcErrorCode.Num, Eval(new UltraCalcFunctionImSqrt(), "3+x"));
			// Zero raised to a negative power gives a Num error.
			IsError(UltraCalcErrorCode.Num, Eval(new UltraCalcFunctionImPower(), "0", -1));
		}

		[Fact]
		public void InformationFunctions()
		{
			Assert.Equal(1, Eval(new UltraCalcFunctionType(), 5).ToInt());
			Assert.Equal(2, Eval(new UltraCalcFunctionType(), "a").ToInt());
			Assert.Equal(4, Eval(new UltraCalcFunctionType(), true).ToInt());
			Assert.Equal(16, Eval(new UltraCalcFunctionType(), Error(UltraCalcErrorCode.NA)).ToInt());
			// The error that DOLLARDE returns for a fraction of 0 is #DIV/0!, whose ERROR.TYPE
			// number is 2.
			Assert.Equal(2, Eval(new UltraCalcFunctionErrorType(), Eval(new UltraCalcFunctionDollarDe(), 1, 0)).ToInt());
			IsError(UltraCalcErrorCode.NA, Eval(new UltraCalcFunctionErrorType(), 1));
			// The argument is truncated first, so 2.9 is tested as 2.
			Assert.True(Eval(new UltraCalcFunctionIsEven(), 2.9).ToBoolean());
			Assert.True(Eval(new UltraCalcFunctionIsOdd(), -3).ToBoolean());
			Assert.Equal(1.0, Eval(new UltraCalcFunctionN(), true).ToDouble());
			// N turns text into 0, even text that looks like a number.
			Assert.Equal(0.0, Eval(new UltraCalcFunctionN(), "7").ToDouble());
			Assert.Equal("pcdos", Eval(new UltraCalcFunctionInfo(), "system").ToString());
			IsError(UltraCalcErrorCode.NA, Eval(new UltraCalcFunctionInfo(), "bogus"));
		}

		[Fact]
		public void SharedErrorPaths()
		{
			IsError(UltraCalcErrorCode.Ref, Eval(new UltraCalcFunctionDay(), Error(UltraCalcErrorCode.Ref)));
			IsError(UltraCalcErrorCode.Value, Eval(new UltraCalcFunctionFact(), "abc"));
			IsError(UltraCalcErrorCode.Num, Eval(new UltraCalcFunctionFact(), -1));
			IsError(UltraCalcErrorCode.DivByZero, Eval(new UltraCalcFunctionDollarDe(), 1, 0));
			// A custom function that returns null gives FunctionInternalError instead of throwing.
			IsError(UltraCalcErrorCode.FunctionInternalError, Eval(new CustomFunction("nothing", value => null), 1));
			// Unary plus converts numeric text to a number, while text that is not numeric gives a
			// Num error.
			Assert.Equal(2.0, Eval(new UltraCalcFunctionUnaryPlus(), "2").ToDouble());
			IsError(UltraCalcErrorCode.Num, Eval(new UltraCalcFunctionUnaryPlus(), "x"));
		}
	}
}
