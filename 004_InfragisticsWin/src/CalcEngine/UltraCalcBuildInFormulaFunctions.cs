using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
    #region UltraCalcFunctionIntRate class

    /// <summary>
    /// Function class that returns the interest rate for a fully invested security
    /// </summary>
    /// <seealso cref="UltraCalcFunctionIntRate"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionIntRate : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {       
            // the last parameters - method
            double method = 0.0;

            // The optional fifth argument is on top of the stack, so it is popped before the
            // others. When it is omitted, the basis stays 0.
            if (argumentCount > 4)
            {
                // pop and convert the last parameter [Basis] to double value
                if (!numberStack.Pop().ToDouble(out method))
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }

            // if [Method] is less than 0 or greater than 4 return #NUM error
            if (method < 0 || method > 4)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            // Arguments come off the stack in reverse order: basis, then redemption, then
            // investment, then maturity, then settlement.
            double nominalValue;
            double purchasePrice;

            // pop and convert the fourth parameter [Redemption] and 
            // the third parameter [Investment]
            if (!numberStack.Pop().ToDouble(out nominalValue)
                || !numberStack.Pop().ToDouble(out purchasePrice))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            // if [Purchase Price] or [Redemption] are less or equal to 0  return #NUM error
            if (purchasePrice <= 0 || nominalValue <= 0)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            // Maturity is the second argument and settlement the first. Because of the stack,
            // maturity is popped first.
            UltraCalcValue maturityValue = numberStack.Pop();
            DateTime maturityDate = maturityValue.ToDateTime();

            UltraCalcValue settlementValue = numberStack.Pop();
            DateTime settlementDate = settlementValue.ToDateTime();

            // Settlement must fall strictly before maturity. This keeps the day count above zero
            // in the division below.
            if (settlementDate >= maturityDate)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            double divisor;
            double daysBetweenSettlementAndMaturity;

            // Bases 0 and 4 count days on a 30/360 calendar. Basis 0 uses the US end-of-month rule
            // and basis 4 the European rule, as chosen by the flag passed to Days360. Both then
            // divide by 360.
            if (method == 0 || method == 4)
            {
                UltraCalcValue daysResult = UltraCalcFunctionDays360.EvaluateHelper(settlementDate, maturityDate, method == 4 ? true : false);
                if (!daysResult.ToDouble(out daysBetweenSettlementAndMaturity))
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

                divisor = 360;
            }
            else
            {
                // The other bases count actual calendar days. Basis 1 uses 365.2422, basis 2 uses
                // 360 and basis 3 uses 365 as the year length.
                divisor = method == 1
                    ? 365.2422
                    : method == 2 ? 360 : 365;

                // Only whole days are counted, so the time-of-day parts of the two dates are
                // dropped.
                daysBetweenSettlementAndMaturity = maturityDate.Subtract(settlementDate).Days;
            }

            // This is the gain over the investment, scaled to a yearly rate. For example,
            // investment 1000, redemption 1050, basis 2 and 180 actual days give 50 / 1000 * (360
            // / 180) = 0.1.
            return new UltraCalcValue((nominalValue - purchasePrice) / purchasePrice * (divisor / daysBetweenSettlementAndMaturity));
        }

        #endregion //protected

        #endregion //Methods

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 4. Range is from 4 to 5.
        /// </summary>
        /// <remarks>
        /// <p class="body">This function can accept either 4 or 5 arguments.</p>
        /// </remarks>
        public override int MinArgs
        {
            get 
			{ 
				return 4; 
			}
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 5. Range is from 4 to 5.
        /// </summary>
        /// <remarks>
        /// <p class="body">This function can accept either 4 or 5 arguments.</p>
        /// </remarks>
        public override int MaxArgs
        {
            get { return 5; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "intrate"; }
        }

        #endregion //Public

        #endregion //Properties
    }

    #endregion //UltraCalcFunctionIntRate class

    #region UltraCalcFunctionDateValue class

    /// <summary>
    /// Returns the serial number of the date represented by date_text.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionDateValue"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionDateValue : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            // Parsing uses the culture carried by the value itself. Text that cannot be read as a
            // date yields #VALUE.
            UltraCalcValue dateValue = numberStack.Pop();
            System.DateTime value;
            if ( !dateValue.ToDateTimeHelper( dateValue.Culture, out value, true ) )
				return new UltraCalcValue( new UltraCalcErrorValue( UltraCalcErrorCode.Value ) );

            return new UltraCalcValue(value);
        }

        #endregion //protected

        #endregion //Methods

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "datevalue"; }
        }

        #endregion //Public

        #endregion //Properties
    }

    #endregion //UltraCalcFunctionDateValue class

    #region UltraCalcFunctionDate class

    /// <summary>
    /// Function class that returns the date
    /// </summary>
    /// <seealso cref="UltraCalcFunctionDate"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionDate : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Arguments come off the stack in reverse order: day, then month, then year. Errors
            // are still checked in argument order, year first, so the earliest erroneous argument
            // is the one returned.
            UltraCalcValue dayArg = numberStack.Pop();
            UltraCalcValue monthArg = numberStack.Pop(); 
            UltraCalcValue yearArg = numberStack.Pop(); 

            if (yearArg.IsError)
                return yearArg;

            double dyear;
            if (!yearArg.ToDouble(out dyear))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));

            if (monthArg.IsError)
                return monthArg;

            double dmonth;
            if (!monthArg.ToDouble(out dmonth))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));

            if (dayArg.IsError)
                return dayArg;

            double dday;
            if (!dayArg.ToDouble(out dday))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));

            // Fractions are floored, so 5.9 becomes 5. A negative fraction floors downward, so
            // -0.5 becomes -1.
            int year = (int)Math.Floor(dyear);
            int month = (int)Math.Floor(dmonth);
            int day = (int)Math.Floor(dday);

            // In compatibility mode, a year below 1900 is read as an offset from 1900. For
            // example, 108 becomes 2008.
            if (UltraCalcValue.UseExcelFunctionCompatibility)
            {
                if (year < 1900)
                    year += 1900;
            }

            // compensate for the number of months out of range
            while(true)
            {
                // this is to throw off the remainder issue when the value's a multiple of 12
                int adjustedMonth = month - 1;

                // first adjust the year 
                int adjustment = adjustedMonth / 12;
                // Months below 1 roll back into earlier years, so the division must round down.
                if (adjustedMonth < 0)
                    adjustment = (adjustedMonth - 11) / 12;
                // Months past 12 roll into years. Month 14 gives adjustedMonth 13 and adjustment
                // 1, so the year goes up by 1 and the month becomes 2. Subtracting 1 first keeps
                // month 12 as 12 instead of 0.
                if (adjustment != 0)
                {
                    year += adjustment;
                    month = adjustedMonth - adjustment * 12 + 1;
                }

                // make sure year stays within the supported range
                if (10000 <= year || year < 1)
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

                // A day below 1 borrows the length of the previous month.
                if (day < 1)
                {
                    month--;
                    if (month < 1)
                    {
                        month = 12;
                        year--;
                        if (year < 1)
                            return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
                    }
                    day += DateTime.DaysInMonth(year, month);
                    continue;
                }

                // get the number of days in this month
                int days = DateTime.DaysInMonth(year, month);

                // check if we still have days remaining
                if (day <= days)
                    break;
                
                // Extra days spill into the next month, and the loop then runs again so the month
                // can roll into the next year. For example, 40 Jan becomes 9 Feb, and 32 Dec
                // becomes 1 Jan of the next year.
                day -= days;
                month++;
            }



            // The year range is checked again after rolling, since month and day overflow can push
            // the year up.
            if (UltraCalcValue.UseExcelFunctionCompatibility)
            {
                if (year < 1900)
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
                if (10000 <= year)
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }
            else
            {
                if (year < 0)
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            }

			// The loop leaves the month between 1 and 12 and the day between 1 and the length of
			// the month, so the date can be built directly.
			DateTime date = new DateTime(year, month, day);

            return new UltraCalcValue(date);
        }

        #endregion //protected

        #endregion //Methods

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 3.
        /// </summary>
        public override int MinArgs
        {
            get { return 3; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 3.
        /// </summary>
        public override int MaxArgs
        {
            get { return 3; }
        }

        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "date"; }
        }

        #endregion //Public

        #endregion //Properties
    }

    #endregion //UltraCalcFunctionDate class

    #region UltraCalcFunctionDays360 class

    /// <summary>
    /// returns the number of days between two dates based on a 360-day year.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionDays360"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionDays360 : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            bool method = false;

            // The optional method argument is on top of the stack. An error in that argument is
            // returned as is, before either date is read.
            if (argumentCount > 2)
            {
                if (numberStack.Peek().IsError)
					return new UltraCalcValue(numberStack.Pop().ToErrorValue());

                method = numberStack.Pop().ToBoolean();
            }

            // The end date is the second argument, so it is popped before the start date.
            DateTime endDate = numberStack.Pop().ToDateTime();
            DateTime startDate = numberStack.Pop().ToDateTime();

            return EvaluateHelper(startDate, endDate, method);
        }

        #endregion //protected

        #region Internal

        /// <summary>
        /// This returns the 30/360 day difference. With method false the US rule applies; with
        /// method true the European rule applies. Each date is mapped to year*360 + month*30 + day
        /// and the two results are subtracted.
        /// </summary>
        internal static UltraCalcValue EvaluateHelper(DateTime startDate, DateTime endDate, bool method)
        {
            // Under both rules, a start date on day 31 is treated as day 30.
            if (startDate.Day == 31)
                startDate = new DateTime(startDate.Year, startDate.Month, 30);

            if (endDate.Day == 31)
            {
                if (!method)
                {
                    // Under the US rule, an end date on day 31 moves to the 1st of the next month
                    // when the start day is before 30. Otherwise it becomes day 30. For example,
                    // 15 Jan to 31 Mar becomes 15 Jan to 1 Apr: (4*30+1) - (1*30+15) = 76.
                    if (startDate.Day < 30)
                        endDate = new DateTime(endDate.Month < 12 ? endDate.Year : endDate.Year + 1,
                            endDate.Month < 12 ? endDate.Month + 1 : 1, 1);
                    else
                        endDate = new DateTime(endDate.Year, endDate.Month, 30);
                }
                else
                    endDate = new DateTime(endDate.Year, endDate.Month, 30);
            }

            // Example: 30 Jan to 31 Mar under the US rule becomes 30 Jan to 30 Mar, which gives
            // (3*30+30) - (1*30+30) = 60. The result is negative when the end date falls before
            // the start date.
            return new UltraCalcValue(endDate.Year * 360 + endDate.Month * 30 + endDate.Day - (startDate.Year * 360 + startDate.Month * 30 + startDate.Day));
        }

        #endregion //Internal

        #endregion //Methods

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 2.
        /// </summary>
        public override int MinArgs
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 3.
        /// </summary>
        public override int MaxArgs
        {
            get { return 3; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "days360"; }
        }

        #endregion //Public

        #endregion //Properties
    }

    #endregion //UltraCalcFunctionDays360 class

    #region UltraCalcFunctionDay class

    /// <summary>
    /// returns the day portion of a UltraCalculationManager date value.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionDay"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionDay : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            UltraCalcValue val = numberStack.Pop();

            // check for error values
            if (val.IsError)
                return new UltraCalcValue(val.ToErrorValue());

            // In compatibility mode, a null or zero date gives day 0 instead of the day of
            // whatever date zero converts to.
            if (UltraCalcValue.UseExcelFunctionCompatibility)
            {
                // convert null to 0 if we're trying to be excel compatible; we could do this in the 
                // conversion but i'm not sure if there are any known side effects there
                double dval;
                if (val.IsNull || (val.ToDouble(out dval) && dval == 0d))
                    return new UltraCalcValue(0);

            }

            return new UltraCalcValue(val.ToDateTime().Day);
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "day"; }
        }

        #endregion //Public

        #endregion //Properties

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionDay class

    #region UltraCalcFunctionMonth class

    /// <summary>
    /// UltraCalcFunction that returns the month portion of a UltraCalculationManager date value.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionMonth"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionMonth : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            UltraCalcValue val = numberStack.Pop();

            // check for error values
            if (val.IsError)
                return new UltraCalcValue(val.ToErrorValue());

            // In compatibility mode, a null or zero date gives month 1.
            if (UltraCalcValue.UseExcelFunctionCompatibility)
            {
                // convert null to 1 if we're trying to be excel compatible; we could do this in the 
                // conversion but i'm not sure if there are any known side effects there
                double dval;
                if (val.IsNull || (val.ToDouble(out dval) && dval == 0d))
                    return new UltraCalcValue(1);

            }
            
            return new UltraCalcValue(val.ToDateTime().Month);
        }

        #endregion //protected

        #endregion //Methods

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "month"; }
        }

        #endregion //Public

        #endregion //Properties
    }

    #endregion //UltraCalcFunctionMonth class

    #region UltraCalcFunctionYear class

    /// <summary>
    /// returns the year portion of a UltraCalculationManager date value.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionYear"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionYear : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            UltraCalcValue val = numberStack.Pop();

            // check for error values
            if (val.IsError)
                return new UltraCalcValue(val.ToErrorValue());

            // In compatibility mode, a null or zero date gives year 1900.
            if (UltraCalcValue.UseExcelFunctionCompatibility)
            {
                // convert null to 1900 if we're trying to be excel compatible; we could do this in the 
                // conversion but i'm not sure if there are any known side effects there
                double dval;
                if (val.IsNull || (val.ToDouble(out dval) && dval == 0d))
                    return new UltraCalcValue(1900);

            }
            return new UltraCalcValue(val.ToDateTime().Year);
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "year"; }
        }

        #endregion //Public

        #endregion //Properties

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionYear class

    #region UltraCalcFunctionHour class

    /// <summary>
    /// returns the hour portion of a UltraCalculationManager date-time value.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionHour"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionHour : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            UltraCalcValue val = numberStack.Pop();

            // check for error values
            if (val.IsError)
                return new UltraCalcValue(val.ToErrorValue());

            // Convert a null value to 0 if UltraCalcValue.UseExcelFunctionCompatibility
            // is true.
            // 
            if ( UltraCalcValue.UseExcelFunctionCompatibility )
            {
                double d;
                if ( val.IsNull || ( val.ToDouble( out d ) && 0d == d ) )
                    return new UltraCalcValue( 0 );
            }

            return new UltraCalcValue(val.ToDateTime().Hour);
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "hour"; }
        }

        #endregion //Public

        #endregion //Properties

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionHour class

    #region UltraCalcFunctionMinute class

    /// <summary>
    /// returns the minute portion of a UltraCalculationManager date-time value.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionMinute"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionMinute : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            UltraCalcValue val = numberStack.Pop();

            // check for error values
            if (val.IsError)
                return new UltraCalcValue(val.ToErrorValue());

            // Convert a null value to 0 if UltraCalcValue.UseExcelFunctionCompatibility
            // is true.
            // 
            if ( UltraCalcValue.UseExcelFunctionCompatibility )
            {
                double d;
                if ( val.IsNull || ( val.ToDouble( out d ) && 0d == d ) )
                    return new UltraCalcValue( 0 );
            }

            return new UltraCalcValue(val.ToDateTime().Minute);
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "minute"; }
        }

        #endregion //Public

        #endregion //Properties
        #endregion //Methods
    }

    #endregion //UltraCalcFunctionMinute class

    #region UltraCalcFunctionSecond class

    /// <summary>
    /// returns the second portion of a UltraCalculationManager date-time value.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionSecond"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionSecond : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            UltraCalcValue val = numberStack.Pop();

            // check for error values
            if (val.IsError)
                return new UltraCalcValue(val.ToErrorValue());

            // Convert a null value to 0 if UltraCalcValue.UseExcelFunctionCompatibility
            // is true.
            // 
            if ( UltraCalcValue.UseExcelFunctionCompatibility )
            {
                double d;
                if ( val.IsNull || ( val.ToDouble( out d ) && 0d == d ) )
                    return new UltraCalcValue( 0 );
            }

            return new UltraCalcValue(val.ToDateTime().Second);
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "second"; }
        }

        #endregion //Public

        #endregion //Properties

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionSecond class

    #region UltraCalcFunctionTimeValue class

    /// <summary>
    /// returns time in UltraCalculationManager's internal form, as seen in cells with time formatting.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionTimeValue"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionTimeValue : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            UltraCalcValue val = numberStack.Pop();

            // check for error values
            if (val.IsError)
                return val;

            // Get the time of day from the DateTime of the value.
            // 
            System.TimeSpan timeValue = val.ToDateTime( ).TimeOfDay;
            // Only the time of day is kept; the date part of the input is discarded.
            long timeValueLong = timeValue.Ticks;

            double excelDate;

            // In value-compatibility mode, the result is a fraction of a day instead of a date.
            if (UltraCalcValue.UseExcelValueCompatibility)
            {
                excelDate = UltraCalcValue.TimeOfDayToExcelDate(timeValue, false);
                return new UltraCalcValue(excelDate);
            }
            
            // otherwise create a DateTime from the time of day
            return new UltraCalcValue( new System.DateTime( timeValueLong ) );
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "timevalue"; }
        }

        #endregion //Public

        #endregion //Properties

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionTimeValue class

    #region UltraCalcFunctionTime class

    /// <summary>
    /// returns time in UltraCalculationManager's internal form, as seen in cells with time formatting.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionTime"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionTime : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            // Arguments come off the stack in reverse order: second, then minute, then hour.
            // Errors are still checked in argument order, hour first.
            UltraCalcValue secondArg = numberStack.Pop();
            UltraCalcValue minuteArg = numberStack.Pop(); 
            UltraCalcValue hourArg = numberStack.Pop(); 

            if (hourArg.IsError)
                return hourArg;

            if (minuteArg.IsError)
                return minuteArg;

            if (secondArg.IsError)
                return secondArg;

            int second = secondArg.ToInt32();
            int minute = minuteArg.ToInt32();
            int hour = hourArg.ToInt32();

            int maxValCompatibility;

            // In compatibility mode, each part must lie between 0 and 32767. Overflow is then
            // carried upward and the hour wraps at 24.
            if (UltraCalcValue.UseExcelFunctionCompatibility)
            {
                maxValCompatibility = 32767;//max short

                // since we're comparing these against constants, make sure they're positive first
                if (second < 0 || minute < 0 || hour < 0 || maxValCompatibility < second ||
                    maxValCompatibility < minute || maxValCompatibility < hour)
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

                // normalize the values
                minute += second / 60;
                // Example: 0 h, 90 min, 3700 s. Minutes become 90 + 61 = 151 and seconds become
                // 40. Hours become 0 + 2 = 2 and minutes 31. The result is 2:31:40. Hour 25 wraps
                // to 1.
                second %= 60;
                hour += minute / 60;
                minute %= 60;
                hour %= 24;
            }

            // Outside function-compatibility mode nothing is normalized, so each part reaches the
            // TimeSpan or DateTime constructor as given.
            if (UltraCalcValue.UseExcelValueCompatibility)
            {
                // compatibility support - just create a proper time span and get the excel date
                System.TimeSpan span = new TimeSpan(hour, minute, second);
                double excelDate = UltraCalcValue.TimeOfDayToExcelDate(span, false);
                return new UltraCalcValue(excelDate);
            }
            
            // otherwise return the ticks of the time
            System.DateTime time = new System.DateTime(1, 1, 1, hour, minute, second);
            // This path returns the tick count of the time on day one as a number, not a DateTime.
            return new UltraCalcValue( time.Ticks );
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 3.
        /// </summary>
        public override int MinArgs
        {
            get { return 3; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 3.
        /// </summary>
        public override int MaxArgs
        {
            get { return 3; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "time"; }
        }

        #endregion //Public

        #endregion //Properties

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionTime class

    #region UltraCalcFunctionMedian class

    /// <summary>
    /// Function class that returns the median of the numbers it is supplied.
    /// </summary>
    /// <remarks>
    /// <p class="body">The median is the middle value in a series of numbers. 
    /// It is obtained by sorting the series in ascending order, and then choosing the middle number in the series.</p>
    /// <p class="body">If the series has an odd number of values, then the middle value is returned. 
    /// If the series has an even number of values, then the mean of the middle values is returned.</p>
    /// </remarks>
    /// <example>
    /// <p class="body">For instance, in the series: (24, 17, 31, 12, 1), 17 is the median.
    /// And in the series: (15, 7, 21, 41, 35, 5), (15+21)/2 = 18 is the median.</p>
    /// For a full list of the function classes and formula elements, see the <see cref="Infragistics.Win.CalcEngine.BuiltInFormulaFunctions"/> topic.
    /// </example>
    /// <seealso cref="UltraCalcFunctionMedian"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionMedian : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            List<double> val = new List<double>( );

            // When gathering fails, the value left on top of the stack is returned as the result.
            if (!PopArrayList(numberStack, argumentCount, val, true, true))
                return numberStack.Pop();

            // The values must be sorted before the middle element is picked.
            val.Sort();

            // With no numeric values there is no median, so the result is #NUM.
            if (val.Count == 0)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            double dblval;
            // For an odd count the middle element is taken directly. For example, 1, 12, 17, 24,
            // 31 gives index 2, which is 17. For an even count the two middle elements are
            // averaged. For example, 5, 7, 15, 21, 35, 41 gives (15 + 21) / 2 = 18.
            int num = val.Count / 2;
            if (val.Count % 2 == 1)
            {
                dblval = (double)val[num];
            }
            else
            {
                double num1 = (double)val[num-1];
                double num2 = (double)val[num];

                double d = (num1 + num2) / 2;
                dblval = d;
            }

            return new UltraCalcValue(dblval);
        }

        #endregion //protected

        #region Public

        /// <summary>
        /// Gets a boolean value indicating if parameter at the specified index can accept enumerables.
        /// </summary>
        /// <param name="parameterIndex">Index of the parameter</param>
        /// <returns>True if the parameter at the specified index can accept enumerable values, otherwise false.</returns>
        /// <remarks>
        /// <p class="body">This function returns true for all the parameter indicies.</p>
        /// </remarks>
        public override bool CanParameterBeEnumerable(int parameterIndex)
        {
            return true;
        }

        #endregion //Public

        #endregion //Methods

        #region Properties

        #region Public

        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "median"; }
        }

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns System.Int32.MaxValue.
        /// </summary>
        public override int MaxArgs
        {
            get { return System.Int32.MaxValue; }
        }

        #endregion //Public

        #endregion //Properties
    }

    #endregion //UltraCalcFunctionMedian class
	
    #region UltraCalcFunctionVar class

    /// <summary>
    /// Function class that returns the Var of the numbers it is supplied.
    /// </summary>
    /// <example>
    /// For a full list of the function classes and formula elements, see the <see cref="Infragistics.Win.CalcEngine.BuiltInFormulaFunctions"/> topic.
    /// </example>
    /// <seealso cref="UltraCalcFunctionVar"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionVar : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            return CalculateVariance(numberStack, argumentCount);
        }

        #endregion //protected

        #region Public

        /// <summary>
        /// Gets a boolean value indicating if parameter at the specified index can accept enumerables.
        /// </summary>
        /// <param name="parameterIndex">Index of the parameter</param>
        /// <returns>True if the parameter at the specified index can accept enumerable values, otherwise false.</returns>
        /// <remarks>
        /// <p class="body">This function returns true for all the parameter indicies.</p>
        /// </remarks>
        public override bool CanParameterBeEnumerable(int parameterIndex)
        {
            return true;
        }

        #endregion //Public

        #region Internal

        /// <summary>
        /// Function used to calculate the variance.
        /// </summary>
        /// <param name="numberStack">UltraCalcNumberStack to evaluate.</param>
        /// <param name="argumentCount">Number of arguments.</param>
        /// <returns>Returns the variance in the form of an UltraCalcValue.</returns>
        protected UltraCalcValue CalculateVariance(UltraCalcNumberStack numberStack, int argumentCount)
        {
            // Values are gathered with GetArguments and passed to the shared helper, so Var and
            // Stdev treat their inputs alike.
            UltraCalcValue[] args = GetArguments(numberStack, argumentCount, true);

            UltraCalcValue result = EvaluateHelper(args);
            return result;
        }

        /// <summary>
        /// Static function which evaluates Var on the specified collection of arguments.
        /// </summary>
        /// <param name="args">Collection of arguments passed into the function in the form of UltraCalcValue objects.</param>
        /// <returns>Result of evaluation in the form of an UltraCalcValue.</returns>
        internal static UltraCalcValue EvaluateHelper( IList<UltraCalcValue> args )
        {
            // This computes the sample variance, dividing by count minus 1, in two passes. The
            // first pass finds the mean and the second sums the squared deviations. Null entries
            // are skipped in both passes, and any error or non-numeric entry ends the calculation.
            double total = 0;
            int numValues = 0;

            foreach (UltraCalcValue arg in args)
            {
                if (arg != null)
                {
                    // check the values for errors
                    if ( arg.IsError )
                        return new UltraCalcValue( arg.ToErrorValue( ) );

                    double argD;

                    if (arg.ToDouble(out argD))
                    {
                        total += argD;
                        numValues++;
                    }
                    else
                        return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
                }
            }

            // With no values the result is #NUM. With one value the divisor count minus 1 would be
            // zero, so the result is #DIV/0.
            if (numValues == 0)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
            else if (numValues == 1)
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.DivByZero));

            total /= numValues;

            double sumOfErrors = 0;

            foreach (UltraCalcValue arg in args)
            {
                if (arg != null)
                {
                    if ( arg.IsError )
                        return new UltraCalcValue( arg.ToErrorValue( ) );

                    double d;
                    if (arg.ToDouble(out d))
                    {
                        double diffFromMean = d - total;
                        sumOfErrors += diffFromMean * diffFromMean;
                    }
                    else
                        return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));
                }
            }

            // Example: 2, 4, 6 have mean 4. The squared deviations sum to 4 + 0 + 4 = 8, and 8 / 2
            // gives a variance of 4.
            double variance = sumOfErrors / (numValues - 1);
            return new UltraCalcValue(variance);

        }

        #endregion Internal

        #endregion //Methods

        #region Properties

        #region Public

        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "var"; }
        }

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns System.Int32.MaxValue.
        /// </summary>
        public override int MaxArgs
        {
            get { return System.Int32.MaxValue; }
        }

        #endregion //Public

        #endregion //Properties
    }

    #endregion //UltraCalcFunctionVar class

    #region UltraCalcFunctionStdev class

    /// <summary>
    /// Function class that returns the stdev of the numbers it is supplied.
    /// </summary>
    /// <example>
    /// For a full list of the function classes and formula elements, see the <see cref="Infragistics.Win.CalcEngine.BuiltInFormulaFunctions"/> topic.
    /// </example>
    /// <seealso cref="UltraCalcFunctionStdev"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionStdev : UltraCalcFunctionVar
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            // This calls Stdev's own EvaluateHelper, not Var's, so the square root is applied.
            UltraCalcValue[] args = GetArguments(numberStack, argumentCount, true);
            return EvaluateHelper(args);
        }

        #endregion //protected

        #region Public

        /// <summary>
        /// Gets a boolean value indicating if parameter at the specified index can accept enumerables.
        /// </summary>
        /// <param name="parameterIndex">Index of the parameter</param>
        /// <returns>True if the parameter at the specified index can accept enumerable values, otherwise false.</returns>
        /// <remarks>
        /// <p class="body">This function returns true for all the parameter indicies.</p>
        /// </remarks>
        public override bool CanParameterBeEnumerable(int parameterIndex)
        {
            return true;
        }

        #endregion //Public

        /// <summary>
        /// This hides the base helper. It takes the square root of the sample variance and passes
        /// through any error from Var, such as #DIV/0 for a single value. For example, variance 4
        /// gives 2.
        /// </summary>
        internal static UltraCalcValue EvaluateHelper(IList<UltraCalcValue> args)
        {
            UltraCalcValue result = UltraCalcFunctionVar.EvaluateHelper(args);
            if (result.IsError)
                return result;

            double val;
            if (!result.ToDouble(out val))
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Num));

            return new UltraCalcValue(Math.Sqrt(val));
        }



        #endregion //Methods

        #region Properties

        #region Public

        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "stdev"; }
        }

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns System.Int32.MaxValue.
        /// </summary>
        public override int MaxArgs
        {
            get { return System.Int32.MaxValue; }
        }

        #endregion //Public

        #endregion //Properties
    }

    #endregion //UltraCalcFunctionStdev class
	
    #region UltraCalcFunctionType class

    /// <summary>
    /// Function class that returns an integer corresponding to the type of the elements contents.
    /// <para>1 - number</para>
    /// <para>2 - text</para>
    /// <para>4 - boolean</para>
    /// <para>16 - error</para>
    /// </summary>
    /// <seealso cref="UltraCalcFunctionType"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionType : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            int retVal;
            UltraCalcValue val = numberStack.Pop();
            
            // Errors are tested first, then booleans, then strings. A value matching none of these
            // and not convertible to a number yields #VALUE instead of a type code.
            if (val.IsError)
            {
                retVal = 16;
            }
            else if (val.IsBoolean)
            {
                retVal = 4;
            }
            else if (val.IsString)
            {
                retVal = 2;
            }
            else // assume it's a number
            {
                double number;
                if ( !val.ToDouble( out number ) )
                    return new UltraCalcValue( new UltraCalcErrorValue( UltraCalcErrorCode.Value ) );

                retVal = 1;
            }

            return new UltraCalcValue(retVal);
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "type"; }
        }

        #endregion //Public

        #endregion //Properties

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionType class

    #region UltraCalcFunctionErrorType class

    /// <summary>
    /// Function class that returns a value corresponding to the type of the error found in a particular element.
    /// <para>2 - #DIV/0!</para>
    /// <para>3 - #VALUE!</para>
    /// <para>4 - #REF!</para>
    /// <para>6 - #NUM!</para>
    /// <para>7 - #N/A</para>
    ///	<para>&lt;other&gt; - #N/A</para>
    /// </summary>
    /// <seealso cref="UltraCalcFunctionErrorType"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionErrorType : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount) 
        {
            int retVal =0;

            UltraCalcValue val = numberStack.Pop();
            // Only the five listed error codes map to numbers. Any other error, or any non-error
            // input, yields #N/A.
            if (val.IsError)
            {
                UltraCalcErrorValue error = val.ToErrorValue();
                switch (error.Code)
                {
                case UltraCalcErrorCode.DivByZero:
                    retVal = 2;
                    break;
                case UltraCalcErrorCode.Value:
                    retVal = 3;
                    break;
                case UltraCalcErrorCode.Ref:
                    retVal = 4;
                    break;
                case UltraCalcErrorCode.NA:
                    retVal = 7;
                    break;
                case UltraCalcErrorCode.Num:
                    retVal = 6;
                    break;
                default:
                    return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.NA));
                }
                return new UltraCalcValue(retVal);
            }
            else
                return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.NA));
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "errortype"; }
        }

        #endregion //Public

        #endregion //Properties

        #endregion //Methods
    }

    #endregion //UltraCalcFunctionErrorType class
	
    #region UltraCalcFunctionIsEven class

    /// <summary>
    /// This Boolean function returns true if the value passed evaluates to an even number.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionIsEven"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionIsEven : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue val = numberStack.Pop();

            // check for error values
            if (val.IsError)
                return new UltraCalcValue(val.ToErrorValue());

            double d;

            // ToDouble recognizes DateTime and Boolean types and converts it to appropriate numeric value. 
            // 
            if ( !val.ToDouble( out d ) )
                return new UltraCalcValue( new UltraCalcErrorValue( UltraCalcErrorCode.Num ) );

            // Flooring happens before the parity test. For example, 2.9 is treated as 2, which is
            // even, and -3.5 as -4, which is also even.
            d = Math.Floor(d);

            return new UltraCalcValue(d % 2 == 0);
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "iseven"; }
        }

        #endregion Public

        #endregion Properties

        #endregion
    }

    #endregion //UltraCalcFunctionIsEven class

    #region UltraCalcFunctionIsOdd class

    /// <summary>
    /// This Boolean function returns true if the value passed evaluates to an odd number.
    /// </summary>
    /// <seealso cref="UltraCalcFunctionIsOdd"/>
    /// <seealso cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>
    public class UltraCalcFunctionIsOdd : BuiltInFunctionBase
    {
        #region Methods

        #region protected

        /// <summary>
        /// Method which evaluates the function using the specified arguments from the number stack.
        /// </summary>
        /// <param name="numberStack">Stack containing the arguments</param>
        /// <param name="argumentCount">Number of arguments</param>
        /// <returns>Evaluation in the form of an UltraCalcValue object.</returns>
        protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
        {
            UltraCalcValue val = numberStack.Pop();

            // check for error values
            if (val.IsError)
                return new UltraCalcValue(val.ToErrorValue());

            double d;

            // ToDouble recognizes DateTime and Boolean types and converts it to appropriate numeric value. 
            // 
            if ( !val.ToDouble( out d ) )
                return new UltraCalcValue( new UltraCalcErrorValue( UltraCalcErrorCode.Num ) );

            d = Math.Floor(d);

            // The C# % operator keeps the sign of the dividend, so an odd negative number gives
            // -1. That is why both 1 and -1 count as odd.
            int rem = (int)(d % 2);

            return new UltraCalcValue(rem == 1 || rem == -1);
        }

        #endregion //protected

        #region Properties

        #region Public

        /// <summary>
        /// Gets the number of mininum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MinArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of maximum arguments required to evaluate the function.
        /// Returns 1.
        /// </summary>
        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        ///  Gets the name of the function.
        /// </summary>
        public override string Name
        {
            get { return "isodd"; }
        }

        #endregion Public

        #endregion Properties

        #endregion Methods
    }

    #endregion //UltraCalcFunctionIsOdd class
}
