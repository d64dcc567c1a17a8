/*
 * Exercises the formula engine end to end: each test builds an UltraCalcFormula from text over a
 * base reference, checks whether parsing succeeded, and evaluates it with a null argument. Parse
 * problems are read from HasSyntaxError and SyntaxError rather than caught as exceptions. Error
 * codes in evaluation results are checked through Calc.IsError.
 */
using System.Linq;
using Infragistics.Win.CalcEngine;
using Xunit;

namespace Tests
{
	public class FormulaTests
	{
		/// <summary>
		/// Fails with the parser's message when the text does not parse, so later value assertions
		/// never run against an error result; a null factory leaves only the built-in functions, as
		/// the unknown twice call below shows.
		/// </summary>
		private static UltraCalcValue Compute(string text, UltraCalcFunctionFactory factory = null)
		{
			UltraCalcFormula formula = new UltraCalcFormula(new TestReference(null), text, factory);
			Assert.False(formula.HasSyntaxError, formula.SyntaxError);
			return formula.Evaluate(null);
		}

		[Fact]
		public void FormulaTextIsCompiledAndEvaluated()
		{
			// fact(5) is 120, and adding 2*3 gives 126; MEDIAN sorts 3, 1, 2 to 1, 2, 3 and yields
			// 2.
			Assert.Equal(126.0, Compute("fact(5)+2*3").ToDouble());
			Assert.Equal(2.0, Compute("MEDIAN(3, 1, 2)").ToDouble());
			Assert.Equal("ab", Compute("\"a\"&\"b\"").ToString());
			// Inside a string literal, a doubled quote stands for one quote character.
			Assert.Equal("say \"hi\"", Compute("\"say \"\"hi\"\"\"").ToString());
			// A trailing percent sign divides by 100.
			Assert.Equal(0.5, Compute("50%").ToDouble());
			Assert.Equal(14.0, Compute("(1 + 1) * 7").ToDouble());
			Calc.IsError(UltraCalcErrorCode.DivByZero, Compute("1/0"));
			// The division error passes through the addition instead of becoming a number.
			Calc.IsError(UltraCalcErrorCode.DivByZero, Compute("1/0 + 1"));
		}

		[Fact]
		public void OperatorsFollowSpreadsheetPrecedence()
		{
			// Exponentiation is left-associative: (2^3)^2 = 64, not 2^9 = 512.
			Assert.Equal(64.0, Compute("2^3^2").ToDouble());
			// Unary minus binds tighter than ^, so -2^2 is (-2)^2 = 4; the binary minus on the
			// next line gives 0 - 4.
			Assert.Equal(4.0, Compute("-2^2").ToDouble());
			Assert.Equal(-4.0, Compute("0-2^2").ToDouble());
			Assert.Equal(7.0, Compute("1+2*3").ToDouble());
			// & ranks below + and *, so (1+2)&(3*2) joins 3 and 6 into "36".
			Assert.Equal("36", Compute("1+2&3*2").ToString());
			Assert.True(Compute("1+1=2").ToBoolean());
			Assert.True(Compute("2<=2").ToBoolean());
			Assert.False(Compute("3<>3").ToBoolean());
			// Text comparison ignores case, and > orders strings.
			Assert.True(Compute("\"abc\"=\"ABC\"").ToBoolean());
			Assert.True(Compute("\"b\">\"a\"").ToBoolean());
			Assert.True(Compute("TRUE=(1>0)").ToBoolean());
		}

		[Fact]
		public void CallerAddedFunctionIsFoundByName()
		{
			UltraCalcFunctionFactory factory = new UltraCalcFunctionFactory();
			factory.Add(new CustomFunction("twice", value => new UltraCalcValue(value.ToDouble() * 2)));

			// The added function is found under a name of different case; without the factory, the
			// same name fails to parse.
			Assert.Equal(10.0, Compute("Twice(5)", factory).ToDouble());
			Assert.True(new UltraCalcFormula(new TestReference(null), "twice(1)", null).HasSyntaxError);
		}

		[Fact]
		public void SyntaxErrorsAreReportedNotThrown()
		{
			// Each text is malformed in a different way: a dangling operator, an unknown function,
			// wrong argument counts, an unclosed parenthesis, string or bracket, two adjacent
			// operands and a bare name. Evaluating any of them yields a Value error instead of
			// throwing.
			foreach (string text in new[] { "1+", "nosuch(1)", "fact()", "fact(1, 2)", "(1", "\"open", "[a", "1 2", "abc" })
			{
				UltraCalcFormula formula = new UltraCalcFormula(new TestReference(null), text);
				Assert.True(formula.HasSyntaxError, text);
				Assert.False(string.IsNullOrEmpty(formula.SyntaxError));
				Calc.IsError(UltraCalcErrorCode.Value, formula.Evaluate(null));
			}
		}

		[Fact]
		public void AlwaysDirtyFunctionMarksTheFormula()
		{
			// A single randbetween call anywhere in the text flags the whole formula as always
			// dirty; fact does not.
			Assert.True(new UltraCalcFormula(new TestReference(null), "1+randbetween(1,2)").HasAlwaysDirty);
			Assert.False(new UltraCalcFormula(new TestReference(null), "1+fact(2)").HasAlwaysDirty);
		}

		[Fact]
		public void ReferencesAreResolvedAndListed()
		{
			TestReference baseReference = new TestReference(null);
			TestReference a = new TestReference(4), b = new TestReference(3);
			baseReference.Names["a"] = a;
			baseReference.Names["b"] = b;
			baseReference.Names["col"] = TestReference.Range(1, 2, 9);

			UltraCalcFormula formula = new UltraCalcFormula(baseReference, "[a]+[b]*2");
			// 4 + 3*2 = 10.
			Assert.Equal(10.0, formula.Evaluate(null).ToDouble());
			// The reference collection lists b before a, opposite to their order in the text, and
			// the assertion depends on that order.
			Assert.True(new UltraCalcFormulaReferenceCollection(formula).Cast<IUltraCalcReference>().SequenceEqual(new IUltraCalcReference[] { b, a }));
			// The median of the values 1, 2 and 9 given to the col range is 2.
			Assert.Equal(2.0, new UltraCalcFormula(baseReference, "median([col])").Evaluate(null).ToDouble());
		}
	}
}
