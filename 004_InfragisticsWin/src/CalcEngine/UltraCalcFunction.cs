using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;
using System.Reflection;


namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Attribute to indicate whether the UltraCalcFormulas custom functions parameters are 0-based or 1-based.
	/// </summary>
	/// <remarks>
	/// <para class="body">The attribute can be applied to the class or to a parameter.  If applied to the class, the default argument index can be specified, and will be assumed to 
	/// apply to every argument unless one is specified on a parameter, which then overrides the class setting.</para>
	/// </remarks>
	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	public class OneBasedArgumentNumberingAttribute : Attribute
	{
		private int		argumentIndex;

		/// <summary>
		/// Constructor for the OneBasedArgumentNumbering attribute.
		/// </summary>
		/// <param name="argumentIndex">The argument index that should be used on a parameter or applied to the class</param>
		public OneBasedArgumentNumberingAttribute(int argumentIndex)
		{
			this.argumentIndex = argumentIndex;
		}

		/// <summary>
		/// The argument index applied.
		/// </summary>
		public int ArgumentIndex
		{
			get { return this.argumentIndex; }
		}
	}

	#region UltraCalcFunction

	/// <summary>
	/// Base class for any UltraCalc custom function.
	/// </summary>
	public abstract class UltraCalcFunction
    {
        /// <summary>
        /// One scratch list per thread. A field initializer would run on only one thread, so
        /// GetArguments creates the list lazily when null.
        /// </summary>
        [ThreadStatic]
        private static List<UltraCalcValue> argumentsListTemp;
        public abstract string Name { get; }
        public abstract int MinArgs { get; }
		public abstract int MaxArgs { get; }
        public abstract string Description { get; }
        public abstract string Category { get; }
        public abstract string[] ArgList { get; }
        public abstract string[] ArgDescriptors { get; }

		/// <summary>
		/// Custom functions should be IsAlwaysDirty=true if they can return different results for the same input.
		/// ie. RandomNumber, CurrentDate, etc.
		/// </summary>
		public virtual bool IsAlwaysDirty
		{
			get { return false; }
		}

		protected UltraCalcFunction()
		{
		}

		/// <summary>
		/// When a function cannot be found, this provides the URL to the help for the function.
		/// </summary>
		/// <remarks>
		/// <para class="body">To make the exception throw with the help URL that goes with the function, a derived function should override the HelpURL property to return that URL.  Built-in functions get this free
		/// as they create the standard URL based on the function name.</para>
		/// </remarks>
		public virtual string HelpURL { get { return string.Empty; } }

        protected abstract UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount);

		/// <summary>
		/// Evaluation that is triggered by the UltraCalc formula engine.  Allows any exceptions thrown to
		/// be caught and return #VALUE.
		/// </summary>
		public void PerformEvaluation(UltraCalcNumberStack numberStack, int argumentCount)
		{
			this.PerformEvaluationInternal(numberStack, argumentCount);
		}

		/// <summary>
		/// Rebalances the stack no matter how many values Evaluate popped. Example: count 5 with 2
		/// arguments resets to 3, then the result makes it 4. Exceptions and null results become
		/// error values instead of escaping.
		/// </summary>
		internal void PerformEvaluationInternal(UltraCalcNumberStack numberStack, int argumentCount)
		{
			// Must be read before Evaluate pops anything.
			int stackCount = numberStack.Count();

			UltraCalcValue ret;
			try
			{
				// call the derived Evaluate method.
				// allow any exceptions to be returned as an error value
				ret = this.Evaluate(numberStack, argumentCount);
			}
			catch (System.Exception exception)
			{
				ret = new UltraCalcValue(exception);
			}
			finally
			{
				// remove the arguments that were on the stack
				numberStack.Reset(stackCount - argumentCount);
			}

			if (ret == null)
			{
				// A null result is reported as an internal error naming the derived function type.
				ret = new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.FunctionInternalError, Utilities.GetString("Error_NullFunctionResult", new object[] { this.GetType().Name })));
			}

			numberStack.Push(ret);
		}

        /// <summary>
        /// Pops argumentCount values, expands enumerable references, and appends doubles, last
        /// argument first. On false, the arguments are replaced by a single error value on the
        /// stack. On true, they are only removed. Stops at the first failure.
        /// </summary>
        internal static bool PopArrayList(UltraCalcNumberStack numberStack, int argumentCount, List<double> valueArray, bool ignoreEmptyValues, bool checkForExceptions)
        {
            int stackCount = numberStack.Count();
            UltraCalcErrorValue errorValue = null;
            double val;

            try
            {
                for (int i = 0; i < argumentCount; ++i)
                {
                    UltraCalcValue ucValue = numberStack.Pop();

                    if (ucValue.IsReference && ucValue.ToReference().IsEnumerable)
                    {
                        IUltraCalcReferenceCollection refCollection = ucValue.ToReference().References;
                        foreach (IUltraCalcReference current in refCollection)
                        {
                            UltraCalcValue value = current.Value;

                            // If these rules change, also change the rules in UltraCalcFunctionFactory.IsEnumerable
                            if (!ignoreEmptyValues || !value.IsNull)
                            {
                                // With checkForExceptions false, an error value is converted like
                                // any other and yields Num if that fails.
                                if (checkForExceptions && value.IsError)
                                {
                                    errorValue = value.ToErrorValue();
                                    return false;
                                }
                                if (!value.ToDouble(out val))
                                {
                                    errorValue = new UltraCalcErrorValue(UltraCalcErrorCode.Num);
                                    return false;
                                }

                                valueArray.Add(val);
                            }
                        }
                    }
                    else
                    {
                        // If these rules change, also change the rules in UltraCalcFunctionFactory.IsEnumerable
                        if (ucValue.IsReference)
                            ucValue = ucValue.ToReference().Value;

                        if (!ignoreEmptyValues || !ucValue.IsNull)
                        {
                            if (checkForExceptions && ucValue.IsError)
                            {
                                errorValue = ucValue.ToErrorValue();
                                return false;
                            }
                            if (!ucValue.ToDouble(out val))
                            {
                                errorValue = new UltraCalcErrorValue(UltraCalcErrorCode.Num);
                                return false;
                            }
                            valueArray.Add(val);
                        }
                    }
                }
                return true;
            }
            finally
            {
                // Runs even if a conversion throws, so the stack never keeps the arguments. The
                // error is pushed after the reset so it takes their place.
                numberStack.Reset(stackCount - argumentCount);

                if (errorValue != null)
                {
                    numberStack.Push(new UltraCalcValue(errorValue));
                }
            }
        }

        /// <summary>
        /// Returns flattened values in pop order, last argument first. The returned array is a
        /// copy, so clearing the shared scratch list afterwards does not affect it.
        /// </summary>
        protected UltraCalcValue[] GetArguments(UltraCalcNumberStack numberStack, int argumentCount, bool skipEmptyValues)
        {
            if (argumentsListTemp == null)
            {
                // Capacity is only a hint; expanding enumerable references may add more entries.
                argumentsListTemp = new List<UltraCalcValue>(argumentCount);
            }

            try
            {
                for (int i = 0; i < argumentCount; i++)
                {
                    UltraCalcValue val = numberStack.Pop();
                    GetArguments(argumentsListTemp,val, skipEmptyValues);

                }
                return argumentsListTemp.ToArray();
            }
            finally
            {
                argumentsListTemp.Clear();
            }
		}

		/// <summary>
		/// Reverses the popped values so the first argument comes first. Appends to the caller's
		/// list without clearing it, and does not reset the stack.
		/// </summary>
		internal void GetArgumentsInOrder(List<UltraCalcValue> list, UltraCalcNumberStack numberStack, int argumentCount, bool skipEmptyValues)
		{
			List<UltraCalcValue> valsInOrder = new List<UltraCalcValue>(argumentCount);
			for (int i = 0; i < argumentCount; i++)
				valsInOrder.Add(numberStack.Pop());

			valsInOrder.Reverse();

			for (int i = 0; i < argumentCount; i++)
				this.GetArguments(list, valsInOrder[i], skipEmptyValues);
		}

		/// <summary>
		/// Flattens recursively. Members of an enumerable reference may themselves be references.
		/// Empty-value skipping applies only to non-reference leaf values.
		/// </summary>
		internal void GetArguments(List<UltraCalcValue> list, UltraCalcValue val, bool skipEmptyValues)
		{
			if (val.IsReference)
			{
				IUltraCalcReference reference = val.ToReference();

				if (reference.IsEnumerable)
				{
					foreach (IUltraCalcReference childMember in reference.References)
					{
						this.GetArguments(list, childMember.Value, skipEmptyValues);
					}
				}
				else
				{
					this.GetArguments(list, reference.Value, skipEmptyValues);
					return;
				}
			}
			else
			{
				if (!skipEmptyValues || !val.IsNull)
				{
					list.Add( val );
				}
			}
		}

		// Helper method to tell if a single value resolves to a DateTime
		internal static bool IsDateTime(UltraCalcValue value)
		{
			if (value == null)
				return false;

			// An enumerable reference never counts as a date, even if every member is one.
			if (value.IsReference && value.ToReference().IsEnumerable)
				return false;

			return value.GetResolvedValue() is DateTime;
		}

		/// <summary>
		/// Defines whether a specified parameter must support being passed an enumerable item (reference to an enumerable set of data).
		/// </summary>
		/// <param name="parameterIndex">0-based index specifying the parameter in question.</param>
		/// <returns>True if the parameter must support an enumerable item being passed.</returns>
		/// <remarks>
		/// <para class="body">The <b>parameterIndex</b> paremeter is 0-based (regardless of whether one-based numbering is enforced on the formula entered).</para>
		/// <para class="body">Any function that performs calculations that do not behave the same when a set of items is passed vs. the very same items being passed using the specified parameter individually must override this function to return true if those items are able to be passed as a set for that specified parameter.  By default the UltraCalcFormulas does not allow enumerable items to be passed.</para>
		/// </remarks>
		public virtual bool CanParameterBeEnumerable(int parameterIndex)
		{
			return false;
		}

        /// <summary>
        /// These helpers return InvalidNumber when either operand does not convert. Overflow is not
        /// checked; the double result can be infinite.
        /// </summary>
        internal static UltraCalcValue Add(UltraCalcValue left, UltraCalcValue right)
        {
            double add1, add2;
            if (!left.ToDouble(out add1) || !right.ToDouble(out add2))
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidNumber));
            }
            
            return new UltraCalcValue(add1 + add2);
        }

        internal static UltraCalcValue Divide(UltraCalcValue left, UltraCalcValue right)
        {
            double div1, div2;
            if (!left.ToDouble(out div1) || !right.ToDouble(out div2))
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidNumber));
            }
            
            // Checked after conversion, so a non-numeric operand reports InvalidNumber even when
            // the divisor is zero.
            if (div2 == 0)
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.DivByZero));
            }

            return new UltraCalcValue(div1 / div2);
        }

        internal static UltraCalcValue Multiply(UltraCalcValue left, UltraCalcValue right)
        {
            double mult1, mult2;
            if (!left.ToDouble(out mult1) || !right.ToDouble(out mult2))
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidNumber));
            }
            
            return new UltraCalcValue(mult1 * mult2);
        }

        internal static UltraCalcValue Subtract(UltraCalcValue left, UltraCalcValue right)
        {
            double sub1, sub2;
            if (!left.ToDouble(out sub1) || !right.ToDouble(out sub2))
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.InvalidNumber));
            }

            return new UltraCalcValue(sub1 - sub2);
        }
    }
	#endregion // UltraCalcFunction


	#region CalcFormulaBuiltInFunction

	/// <summary>
	/// The internal constructor limits derivation to this assembly. Resource keys derive from Name,
	/// e.g. Name ABS reads Func_ABS_Desc.
	/// </summary>
	public abstract class BuiltInFunctionBase : UltraCalcFunction
	{
		internal BuiltInFunctionBase()
		{
		}

		public override string Description
		{
			get { return SR.GetString(string.Format("Func_{0}_Desc", this.Name)); }
		}

		public override string Category
		{
			get { return SR.GetString(string.Format("Func_{0}_Category", this.Name)); }
		}

		/// <summary>
		/// MaxArgs of Int32.MaxValue means unbounded, so MinArgs sets how many argument names are
		/// listed. Example: MinArgs 1, unbounded gives 1.
		/// </summary>
		internal virtual int ArgCount
		{
			get
			{
				if (MaxArgs != System.Int32.MaxValue)
					return MaxArgs;

				return MinArgs;
			}
		}

		public override string[] ArgList
		{
			get
			{
				int argCount = this.ArgCount;

				// No arguments yields one empty string, not an empty array.
				if (argCount == 0)
					return new string[] { "" };

				string[] ret = new string[argCount];

				for (int i = 0; i < argCount; ++i)
				{
					// Keys are zero-based: Func_{Name}_Arg_0, Func_{Name}_Arg_1, and so on.
					string argKey = string.Format("Func_{0}_Arg_{1}", this.Name, i);
					ret[i] = SR.GetString(argKey);
				}

				return ret;
			}
		}

		public override string[] ArgDescriptors
		{
			get
			{
				int argCount = this.ArgCount;

				if (argCount == 0)
					return new string[] { "" };

				string[] ret = new string[argCount];

				for (int i = 0; i < argCount; ++i)
				{
					string argKey = string.Format("Func_{0}_ArgDesc_{1}", this.Name, i);
					ret[i] = SR.GetString(argKey);
				}

				return ret;
			}
		}

		/// <summary>
		/// When a function cannot be found, this provides the URL to the help for the function.
		/// </summary>
		public override string HelpURL
		{
			[System.Security.SecuritySafeCritical]
			get
			{
				string name = this.Name;

				// The URL is built from a localized template with category, name and this
				// assembly's major and minor version.
				string category = SR.GetString(string.Format("Func_{0}_CategoryURL", name));

				AssemblyName assemblyName = typeof(BuiltInFunctionBase).Assembly.GetName();

				// use the util shared string replacement code
				return SR.GetString("Func_CategoryURL_Template", 
								category, 
								name, 
								assemblyName.Version.Major, 
								assemblyName.Version.Minor);				
			}
		}
	}

	#endregion // CalcFormulaBuiltInFunction

	#region UltraCalcBinaryOperatorBase

	public abstract class UltraCalcBinaryOperatorBase : BuiltInFunctionBase
    {
        protected abstract UltraCalcValue Evaluate(UltraCalcValue left, UltraCalcValue right);

        protected override UltraCalcValue Evaluate( UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Right is popped first because it was pushed last.
            UltraCalcValue right = numberStack.Pop();
            UltraCalcValue left = numberStack.Pop();

            // Errors pass through before the operator runs. When both operands are errors, the
            // left one wins.
            if (left.IsError)
                return new UltraCalcValue(left.ToErrorValue());
            else if (right.IsError)
                return new UltraCalcValue(right.ToErrorValue());

			return this.Evaluate( left, right );
        }

        public override int MinArgs
        {
			get { return 2; }
        }

        public override int MaxArgs
        {
            get { return 2; }
        }

		protected UltraCalcBinaryOperatorBase()
		{
		}

	}

	#endregion // UltraCalcBinaryOperatorBase

    #region UltraCalcFunctionUnaryPlus

    /// <summary>
    /// Unary Plus Operator
    /// </summary>
    public class UltraCalcFunctionUnaryPlus : BuiltInFunctionBase
    {
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
			// In compatibility mode the operand is returned as is, errors and non-numeric values
			// included, except that a reference is replaced by its value.
			if (UltraCalcValue.UseExcelFunctionCompatibility == true)
			{
				UltraCalcValue left = numberStack.Pop();
				if (left.IsReference)
					left = new UltraCalcValue(left.GetResolvedValue());

				return left;
			}

			UltraCalcValue val = numberStack.Pop();
            if (val.IsError)
                return new UltraCalcValue(val.ToErrorValue());
            
            double actual;
            // Outside compatibility mode, a value that does not convert to a number yields Num.
            if (!val.ToDouble(out actual))
            {
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }

            return new UltraCalcValue(actual);
        }

        public override string Name
        {
            get { return "+()"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return 1; }
        }
    }

    #endregion // UltraCalcFunctionUnaryPlus

}
