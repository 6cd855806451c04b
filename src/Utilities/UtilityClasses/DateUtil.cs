/*
 * Converts dates into a named time zone, formats them as month/day/year and tests range
 * membership; the range test converts all three values to America/Chicago before comparing
 * calendar days.
 */
using System;
namespace PatientPortalMobileApp.Utilities.UtilityClasses
{
    public class DateUtil
    {
        public static DateTime ConvertToServerTime(DateTime date, String timeZoneString)
        {
            try
            {
                TimeZoneInfo TIME_ZONE = TimeZoneInfo.FindSystemTimeZoneById(timeZoneString);
                return TimeZoneInfo.ConvertTime(date, TIME_ZONE);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static string GetDateString(DateTime date)
        {
            string pattern = "MM/dd/yyyy";
            return date.ToString(pattern);
        }
        public static bool isDateBetweenDateInclusive(DateTime mydate, DateTime startDate, DateTime endDate)
        {
            mydate = ConvertToServerTime(mydate, "America/Chicago");
            startDate = ConvertToServerTime(startDate, "America/Chicago");
            endDate = ConvertToServerTime(endDate, "America/Chicago");
            // The product is non-negative only when mydate lies between the bounds, in either
            // order: start Jan 1, date Jan 5, end Jan 10 gives negative times negative, true; date
            // Jan 12 gives negative times positive, false.
            return startDate.Date.CompareTo(mydate.Date) * mydate.Date.CompareTo(endDate.Date) >= 0;
        }
    }
}
