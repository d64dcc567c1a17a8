using System.Collections;
using System.Collections.Generic;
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

		public static UltraCalcValue Error(UltraCalcErrorCode code)
		{
			return new UltraCalcValue(new UltraCalcErrorValue(code));
		}

		public static void IsError(UltraCalcErrorCode code, UltraCalcValue value)
		{
			Assert.True(value.IsError, value.ToString());
			Assert.Equal(code, value.ToErrorValue().Code);
		}
	}

	/// <summary>
	/// A range of values, as a column reference gives formulas.
	/// </summary>
	internal class RangeReference : IUltraCalcReference, IUltraCalcReferenceCollection
	{
		private readonly List<IUltraCalcReference> cells = new List<IUltraCalcReference>();

		public RangeReference(params object[] values)
		{
			foreach (object value in values)
				this.cells.Add(new CellReference(value));
		}

		public UltraCalcValue Value { get { return new UltraCalcValue(null); } }
		public bool IsEnumerable { get { return true; } }
		public IUltraCalcReferenceCollection References { get { return this; } }
		public IEnumerator GetEnumerator() { return this.cells.GetEnumerator(); }

		private class CellReference : IUltraCalcReference
		{
			private readonly object value;
			public CellReference(object value) { this.value = value; }
			public UltraCalcValue Value { get { return new UltraCalcValue(this.value); } }
			public bool IsEnumerable { get { return false; } }
			public IUltraCalcReferenceCollection References { get { return null; } }
		}
	}
}
