using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Returns information about the current operating environment.
	/// </summary>
	public class UltraCalcFunctionInfo : BuiltInFunctionBase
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
			// Takes a single text key. An error argument is passed through.
			UltraCalcValue	argValue = numberStack.Pop();

			if (argValue.IsError)
				return new UltraCalcValue(argValue.ToErrorValue());

			string		s = argValue.ToString();

			// The switch compares exact strings, so a key is recognized only when its case and
			// spelling match exactly.
			switch (s)
			{
				case "directory":
					return new UltraCalcValue(Environment.CurrentDirectory);

				case "osversion":
					return new UltraCalcValue(Environment.OSVersion.VersionString);
                    
				case "system":
					// This key always returns the same fixed string, whatever platform the code
					// runs on.
					return new UltraCalcValue("pcdos");

				// These recognized keys are not supported. They fall through to #N/A, the same
				// result as an unknown key.
				case "numfile":
				case "origin":
				case "recalc":
				case "release":
				case "memavail":
				case "memused":
				case "totmem":

				default:
					return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.NA));
			}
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
				return "info";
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
		/// Creates a new instance of <see cref="UltraCalcFunctionInfo"/> class.
		/// </summary>
		public UltraCalcFunctionInfo()
		{
		}
        
		#endregion //Constructor
	}
}
