using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Converts text to a data type.
	/// </summary>
	public class UltraCalcFunctionN : BuiltInFunctionBase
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
			// The order of the checks matters. Booleans are tested before the resolved value, so
			// TRUE and FALSE become 1 and 0 instead of being handled as other types.
			UltraCalcValue	argValue = numberStack.Pop();
			
			if (argValue.IsError)
				return new UltraCalcValue(argValue.ToErrorValue());

            double v;

			if (argValue.IsBoolean)
			{
				v = argValue.ToBoolean() ? 1 : 0;
				return new UltraCalcValue(v);
			}
 
			// Tests run on the resolved underlying value, so a date stays a date rather than
			// becoming its serial number.
			object o = argValue.GetResolvedValue();
				
			if (o is System.DateTime)
				return new UltraCalcValue((System.DateTime)o);
			
			// Any text, including text that looks numeric, gives 0. This check must stay ahead of
			// the numeric conversion.
			if (o is string)
				return new UltraCalcValue(0);

            // Anything else that converts to a number is returned as that number. Values that do
            // not convert give 0, not an error.
            bool isNumber = argValue.ToDouble(out v);
            if (isNumber)
			    return new UltraCalcValue(v);

            return new UltraCalcValue(0);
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
				return "n";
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
				return 1;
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
				return 1;
			}
		}

		#endregion //Overrides-Public Properties

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionN"/> class.
		/// </summary>
		public UltraCalcFunctionN()
		{
		}
        
		#endregion //Constructor
	}
}
