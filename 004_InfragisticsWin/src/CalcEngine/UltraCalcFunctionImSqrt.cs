using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Represents a function that returns the square root of a complex number.
	/// </summary>
	/// <remarks>
	/// Corresponds to the 'imsqrt' built-in function of version 12 of Excel.
	/// </remarks>
	public class UltraCalcFunctionImSqrt : BuiltInFunctionBase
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
			// The only argument is on top of the stack. An error value is returned as it is.
			UltraCalcValue value1 = numberStack.Pop();
			if (value1.IsError)
				return value1;

			// The complex argument is read as text and parsed with the stack's culture below.
			string complexString = value1.ToString();

			// Text that does not parse as a complex number gives #NUM rather than an exception.
			UltraCalcFunctionComplex.ComplexNumber cn = new UltraCalcFunctionComplex.ComplexNumber(numberStack.Culture, complexString);
			if (cn.IsValid == false)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			// The square root result is validated separately, so a computation that yields no
			// valid complex number also gives #NUM.
			UltraCalcFunctionComplex.ComplexNumber cn1 = cn.Sqrt();
			if (cn1.IsValid == false)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			// The result is returned as complex-number text, the same format this function accepts
			// as input.
			return new UltraCalcValue(cn1.ToString());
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
				return "imsqrt";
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
		/// Creates a new instance of <see cref="UltraCalcFunctionImSqrt"/> class.
		/// </summary>
		public UltraCalcFunctionImSqrt()
		{
		}
        
		#endregion //Constructor
	}
}
