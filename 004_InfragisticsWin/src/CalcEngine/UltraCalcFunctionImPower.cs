using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Represents a function that returns a complex number raised to a power expressed as a real number.
	/// </summary>
	/// <remarks>
	/// Corresponds to the 'impower' built-in function of version 12 of Excel.
	/// </remarks>
	public class UltraCalcFunctionImPower : BuiltInFunctionBase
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
			// first is the number
			UltraCalcValue powerValue = numberStack.Pop();
			// Arguments are popped in reverse order, so the real exponent, which is the second
			// formula argument, comes off first. An error in it is rewrapped as a new error value.
			if (powerValue.IsError)
				return new UltraCalcValue(powerValue.ToErrorValue());
			// The exponent is a plain double, so fractional and negative powers reach Power
			// unchanged.
			double power = powerValue.ToDouble();

			// second is number string, which can be an array
			UltraCalcValue value1 = numberStack.Pop();
			if (value1.IsError)
				return value1;
			// The base is the first formula argument and is popped second. It is parsed from its
			// text form.
			string complexString = value1.ToString();

			// An unparseable base gives #NUM. This check comes after the exponent is read, so an
			// error in the exponent takes precedence.
			UltraCalcFunctionComplex.ComplexNumber cn = new UltraCalcFunctionComplex.ComplexNumber(numberStack.Culture, complexString);
			if (cn.IsValid == false)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

			// Power can produce an invalid result even from valid inputs, and that case also maps
			// to #NUM.
			UltraCalcFunctionComplex.ComplexNumber cn1 = cn.Power(power);
			if (cn1.IsValid == false)
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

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
				return "impower";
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
				return 2;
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
				return 2;
			}
		}

		#endregion //Overrides-Public Properties

		#region Constructor

		/// <summary>
		/// Creates a new instance of <see cref="UltraCalcFunctionImPower"/> class.
		/// </summary>
		public UltraCalcFunctionImPower()
		{
		}
        
		#endregion //Constructor
	}
}
