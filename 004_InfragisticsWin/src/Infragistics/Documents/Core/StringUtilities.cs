using System;
using System.Globalization;

namespace Infragistics.Documents.Core
{
    /// <summary>
    /// Set of methods which facilitate various operations with strings.
    /// </summary>
    /// <remarks>
    /// There are multiple restrictions placed on the members of these class
    /// instance of which can include:
    /// - must not have any dependecies on any other Infragistics classes
    /// - must only use the latest supported framework APIs (currently 3.5)
    /// - should not be used on any 'cell references' (in this context this is any string
    /// of the following format 'AA1' - in this case use methods from Infragistics.Documents.Excel.CellReferenceUtility) 
    /// </remarks>
    internal static class StringUtilities
    {
        #region StringComparison

        /// <summary>
        /// Thin wrappers over the framework's invariant-culture comparison options, giving callers
        /// one place for case-sensitive and case-insensitive invariant comparison.
        /// </summary>
        public static StringComparison StringComparisonInvariantCultureIgnoreCase => StringComparison.InvariantCultureIgnoreCase;

        public static StringComparer StringComparerInvariantCultureIgnoreCase => StringComparer.InvariantCultureIgnoreCase;

        public static StringComparison StringComparisonInvariantCulture => StringComparison.InvariantCulture;

        public static StringComparer StringComparerInvariantCulture => StringComparer.InvariantCulture;

        /// <summary>
        /// Culture-aware comparison with the given options; as with string.Compare, null sorts
        /// before any string and two nulls are equal.
        /// </summary>
        public static int StringCompare(string s1, string s2, CultureInfo cultureInfo, CompareOptions compareOptions) =>
            string.Compare(s1, s2, cultureInfo, compareOptions);

        #endregion // StringComparison
    }
}
