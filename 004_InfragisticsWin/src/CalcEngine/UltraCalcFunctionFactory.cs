using System;
using System.Collections.Generic;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The functions that formulas call, looked up by name without regard to case: every built-in function and operator, and those a caller adds.
	/// </summary>
	public class UltraCalcFunctionFactory
	{
		private Dictionary<string, UltraCalcFunction> functions = new Dictionary<string, UltraCalcFunction>(StringComparer.OrdinalIgnoreCase);

		public UltraCalcFunctionFactory()
		{
			foreach (Type type in typeof(BuiltInFunctionBase).Assembly.GetTypes())
			{
				if (type.IsSubclassOf(typeof(BuiltInFunctionBase)) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
					this.Add((UltraCalcFunction)Activator.CreateInstance(type));
			}

			foreach (string comparison in new string[] { "=", "<>", "<", "<=", ">", ">=" })
				this.Add(new UltraCalcOperatorComparison(comparison));

			this.Add(new UltraCalcOperatorBinary("+", UltraCalcFunction.Add));
			this.Add(new UltraCalcOperatorBinary("-", UltraCalcFunction.Subtract));
			this.Add(new UltraCalcOperatorBinary("*", UltraCalcFunction.Multiply));
			this.Add(new UltraCalcOperatorBinary("/", UltraCalcFunction.Divide));
			this.Add(new UltraCalcOperatorBinary("^", UltraCalcOperatorBinary.Power));
			this.Add(new UltraCalcOperatorBinary("&", UltraCalcOperatorBinary.Concatenate));
			this.Add(new UltraCalcOperatorUnary("-()", -1));
			this.Add(new UltraCalcOperatorUnary("%()", 100));
		}

		/// <summary>
		/// Adds a function, in place of any of the same name.
		/// </summary>
		public void Add(UltraCalcFunction function)
		{
			this.functions[function.Name] = function;
		}

		/// <summary>
		/// The function of that name, or null.
		/// </summary>
		internal UltraCalcFunction GetFunction(string name)
		{
			UltraCalcFunction function;
			this.functions.TryGetValue(name, out function);
			return function;
		}
	}
}
