using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Provides helper methods for <see cref="Calendar"/> instances.
    /// </summary>
    internal static class CalendarUtilities
    {
        /// <summary>
        /// Gets the total number of eras available from the Calendar. By default it is 1.
        /// Returns: An Integer that represents the total number of eras available from the Calendar.
        /// </summary>
        /// <returns></returns>
        static public int GetNumberOfEras(this Calendar calendar)
        {
            // Extension method; the count comes straight from Calendar.Eras.
            return calendar.Eras.Length;
        }

        static public int GetLocaleId( CultureInfo culture )
        {
			// A null culture maps to locale id 0 instead of throwing.
			if ( culture == null )
				return 0;

            return culture.LCID;
			
		}
    }
}
