using System;
using System.Text;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Writes non-negative integers using CJK digit tables and positional factor characters for the
    /// DBNum1 to DBNum3 number formats.
    /// </summary>
    internal class DBNumHelper
    {
        #region Digit and factor tables

        /// <summary>
        /// Each digit table is indexed by digit value 0-9. TranslateNumber compares tables by
        /// reference, so these must stay the same array instances.
        /// </summary>
        private static string[] kr1 =
			new string[] { "０", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        private static string[] ch1 =
			new string[] { "○", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        private static string[] ja1 =
            new string[] { "〇", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
		private static string[] kr2 =
			new string[] { "零", "壹", "貳", "參", "四", "伍", "六", "七", "八", "九" };
		private static string[] ch2 =
			new string[] { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
		private static string[] ja2 =
			new string[] { "〇", "壱", "弐", "参", "四", "伍", "六", "七", "八", "九" };

		/// <summary>
		/// Factor strings are indexed by position: 0 can go before a group factor when the digit is
		/// 1, 1-3 follow the second to fourth digit of a group, and 4, 5 and 6 mark the groups
		/// starting at digit 5, 9 and 13.
		/// </summary>
		private const string kr1Num = "一十百千万億兆";
		private const string ch1Num = "一十百千万亿兆";
		private const string ja1Num = "一十百千万億兆";
		private const string kr2Num = "壹拾百阡萬億兆";
		private const string ch2Num = "壹拾佰仟万亿兆";
		private const string ja2Num = "壱拾百阡萬億兆";

		// Full-width digits 0 to 9.
		private static string[] wide =
			new string[] { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };
		#endregion

        // Returns whether the DBNum value is within the supported range (1-4).
        internal static bool IsValidDBNum(int dbNum)
        {
            return 1 <= dbNum && dbNum <= 4;
        }

        // Returns whether the language (lcid) supports DBNum1 and DBNum2.
        internal static bool IsValidDBNumLocale(int lcid)
        {
            // check a single table (DBNum1) to see if it's available.  DBNum3 and 4 don't depend on
            // language
            return GetNativeDigits(lcid, 1) != null;
        }

		// returns the DBNum digits (0-9) depending on the number and LCID given.
		// DBNum3 always uses wide digits; null is returned when no table is available.
		// lcid: the specified locale
		// dbNum: the spefied number.
		//
		internal static string[] GetNativeDigits(int lcid, int dbNum)
        {
            // DBNum3 ignores the locale. DBNum4 falls through to null here, so TranslateNumber
            // returns null for it.
            if (dbNum == 3)
                return wide;

            if (dbNum == 1 || dbNum == 2)
            {
                // if language is KR, then lang === kr
                // elsif language is ja, lang === ja
                // else lang === cn    
                switch (lcid)
                {
                    case 4: // zh-Hans
                    case 1028: // tw
                    case 2052: // zh cn
                    case 3076: // hk
                    case 4100: // sg
                    case 5124: // mo
                    case 30724:// zh
                    case 31748: // zh-Hant
                        switch (dbNum)
                        {
                            case 1:
                                return ch1;
                            case 2:
                                return ch2;
                            default:
                                break;
                        }
                        break;

                    case 18: // ko
                    case 1042:
                        switch (dbNum)
                        {
                            case 1:
                                return kr1;
                            case 2:
                                return kr2;
                            default:
                                break;
                        }
                        break;

                    case 17: // ja
                    case 1041:
                        switch (dbNum)
                        {
                            case 1:
                                return ja1;
                            case 2:
                                return ja2;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            return null;
        }

        internal static string GetNativeFactors(int lcid, int dbNum)
        {
            // DBNum3 takes the locale's DBNum1 factors, so an unlisted locale yields null here
            // even though wide digits exist for it.
            if (1 <= dbNum && dbNum <= 3)
            {
                // if language is KR, then lang === kr
                // elsif language is ja, lang === ja
                // else lang === cn    
                switch (lcid)
                {
                    case 4: // zh-Hans
                    case 1028: // tw
                    case 2052: // zh cn
                    case 3076: // hk
                    case 4100: // sg
                    case 5124: // mo
                    case 30724:// zh
                    case 31748: // zh-Hant
                        return dbNum == 2 ? ch2Num : ch1Num;
                    case 18: // ko
                    case 1042:
                        return dbNum == 2 ? kr2Num : kr1Num;
                    case 17: // ja
                    case 1041:
                        return dbNum == 2 ? ja2Num : ja1Num;
                    default:
                        break;
                }
            }
            return null;
        }

        // Translates the given number into native numerals.
        internal static string TranslateNumber(int lcid, int dbNum, UInt64 number, int requiredNumberOfDigits = 0)
		{
			string[] digits = GetNativeDigits(lcid, dbNum);
			String factors = GetNativeFactors(lcid, dbNum);
			if (factors == null || digits == null)
				return null;

			bool omitLeadingOne = digits == wide || digits == ja1;
			
			StringBuilder sb = new StringBuilder();
			// digit is the 1-based position of the digit being read, counting from the least
			// significant one; the text is built by inserting at the front.
			int digit = 1;
            int lastFactorIndex = 0;
			// Zero writes the single zero digit; the padding below may add more zeros.
			if (number == 0)
			{
				sb.Append(digits[0]);
				digit++;
			}

            bool tooBig = false;
			while (number != 0)
			{
				uint next = (uint)(number % 10);
				// Numbers longer than 16 digits switch to plain mode at the 13th digit: the index
				// 6 factor is placed once, and every remaining digit, zeros included, is written
				// without factors.
				if (digit >= 17 || (digit == 13 && number >= 10000))
					tooBig = true;

				if (tooBig)
				{
					if (lastFactorIndex != 6)
					{
						lastFactorIndex = 6;
						sb.Insert(0, factors[6]);
					}
					sb.Insert(0, digits[next]);
				}
				else if (next > 0)
				{
					// Outside plain mode a zero digit writes nothing, so 305 becomes 3, the
					// hundreds factor, then 5, with nothing for the tens.
					if (digit >= 5)
					{
						// Example: digit 7 gives group (7-5)/4+4 = 4 and in-group position (7-5)%4
						// = 2. The group factor is written only when the group changes, so it
						// appears once per group.
						int factorIndex = ((digit - 5) / 4) + 4;
						if (factorIndex != lastFactorIndex)
						{
							sb.Insert(0, factors[factorIndex]);
							lastFactorIndex = factorIndex;
						}
						int factorsIndex = (digit - 5) % 4;
						if (factorsIndex > 0 || (next == 1 && omitLeadingOne))
							sb.Insert(0, factors[factorsIndex]);
					}
                    else if (digit == 2)
                    {
                        sb.Insert(0, factors[1]);
                    }
                    else if (digit == 3)
                    {
                        sb.Insert(0, factors[2]);
                    }
                    else if (digit == 4)
                    {
                        sb.Insert(0, factors[3]);
                    }

                    // The wide and Japanese DBNum1 tables only write the digit before a factor
                    // for digits greater than 1.
                    if (digit == 1 || !omitLeadingOne || next > 1) 
                    {
                        sb.Insert(0, digits[next]);
                    }
				}

				digit++;
				number = (number - next) / 10;
			}

			// for the "0" case, add on a 0 digit if necessary for the required number of digits. E.g. 0 - 00 - 000
			while (digit <= requiredNumberOfDigits)
			{
				sb.Insert(0, digits[0]);
				digit++;
			}

			return sb.ToString();
		}
	}
}
