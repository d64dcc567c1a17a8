/*
 * Holds helpers that the calculation tests share. Calc evaluates a function on a number stack the
 * way a formula token does and checks error results. TestReference gives a single value, a range
 * of values, or named references. CustomFunction turns a delegate into a one-argument formula
 * function. The assembly attribute makes xUnit run the test classes one after another rather than
 * in parallel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.CalcEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Evaluates a function as a formula token does: arguments pushed left to right, then PerformEvaluation.
	/// </summary>
	internal static class Calc
	{
		/// <summary>
		/// Pushes a marker value first, then each argument, wrapping any plain object in an
		/// UltraCalcValue. After evaluation only the marker and one result may remain, which shows
		/// that the function popped every argument and left one value. For Eval(f, 1, 2) the stack
		/// goes from marker,1,2 to marker,result, and the result is popped and returned.
		/// </summary>
		public static UltraCalcValue Eval(UltraCalcFunction function, params object[] args)
		{
			UltraCalcNumberStack stack = new UltraCalcNumberStack();
			stack.Push(new UltraCalcValue("below"));
			foreach (object arg in args)
				stack.Push(arg as UltraCalcValue ?? new UltraCalcValue(arg));

			function.PerformEvaluation(stack, args.Length);

			Assert.Equal(2, stack.Count());
			return stack.Pop();
		}

		/// <summary>
		/// Builds an error value of the given code, to pass to Eval as an argument.
		/// </summary>
		public static UltraCalcValue Error(UltraCalcErrorCode code)
		{
			return new UltraCalcValue(new UltraCalcErrorValue(code));
		}

		/// <summary>
		/// On failure, the message is the value's text, and the code is checked only once the value
		/// is known to be an error.
		/// </summary>
		public static void IsError(UltraCalcErrorCode code, UltraCalcValue value)
		{
			Assert.True(value.IsError, value.ToString());
			Assert.Equal(code, value.ToErrorValue().Code);
		}
	}

	/// <summary>
	/// A reference for the tests: one value, or a range of values as a column gives; names in formulas are read from Names.
	/// </summary>
	internal class TestReference : IUltraCalcReference, IUltraCalcReferenceCollection
	{
		/// <summary>
		/// Set for a single reference; null for a range.
		/// </summary>
		private readonly object value;
		/// <summary>
		/// The cells of a range, each a single-value TestReference; it stays null for a single
		/// reference, which makes IsEnumerable false.
		/// </summary>
		private readonly List<IUltraCalcReference> cells;

		public TestReference(object value) { this.value = value; }

		private TestReference(List<IUltraCalcReference> cells) { this.cells = cells; }

		public static TestReference Range(params object[] values)
		{
			// Range(1, 2, 3) makes a reference whose enumeration yields three single references
			// holding 1, 2 and 3.
			return new TestReference(values.Select(v => (IUltraCalcReference)new TestReference(v)).ToList());
		}

		/// <summary>
		/// CreateReference looks names up here, so a name that was never added throws
		/// KeyNotFoundException.
		/// </summary>
		public Dictionary<string, IUltraCalcReference> Names { get; } = new Dictionary<string, IUltraCalcReference>();
		/// <summary>
		/// Wraps the value anew on each read, and ignores any set, so evaluation cannot change a
		/// test's input.
		/// </summary>
		public UltraCalcValue Value { get { return new UltraCalcValue(this.value); } set { } }
		public bool IsEnumerable { get { return this.cells != null; } }
		public IUltraCalcReferenceCollection References { get { return this; } }
		public IEnumerator GetEnumerator() { return this.cells.GetEnumerator(); }
		public IUltraCalcReference CreateReference(string name) { return this.Names[name]; }
		/// <summary>
		/// True for this reference itself or for one of its range's cells, matched by identity
		/// because TestReference does not override Equals.
		/// </summary>
		public bool ContainsReference(IUltraCalcReference reference) { return reference == this || (this.cells != null && this.cells.Contains(reference)); }
	}

	/// <summary>
	/// A caller's own function of one argument.
	/// </summary>
	internal class CustomFunction : UltraCalcFunction
	{
		private readonly string name;
		private readonly System.Func<UltraCalcValue, UltraCalcValue> body;

		public CustomFunction(string name, System.Func<UltraCalcValue, UltraCalcValue> body) { this.name = name; this.body = body; }

		public override string Name { get { return this.name; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override string Description { get { return ""; } }
		public override string Category { get { return ""; } }
		public override string[] ArgList { get { return new string[0]; } }
		public override string[] ArgDescriptors { get { return new string[0]; } }
		/// <summary>
		/// Pops the single argument and returns the body's result, which PerformEvaluation leaves
		/// on the stack in the argument's place, as Eval's count check requires.
		/// </summary>
		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) { return this.body(numberStack.Pop()); }
	}
}
