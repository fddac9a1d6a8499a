using System;

namespace QuavoNo.Models
{
    /// <summary>
    /// Shows server times in the event's own time zone and sends the event's times back in UTC; an
    /// unknown zone keeps the time as sent.
    /// </summary>
    public static class TimeZoneConverter
    {
        public static DateTime ToEventTime(DateTimeOffset value, string timezone)
        {
            if (!string.IsNullOrEmpty(timezone))
            {
                try
                {
                    return TimeZoneInfo.ConvertTime(value, TimeZoneInfo.FindSystemTimeZoneById(timezone)).DateTime;
                }
                catch (TimeZoneNotFoundException) { }
                catch (InvalidTimeZoneException) { }
            }
            return value.DateTime;
        }

        public static DateTime FromEventTime(DateTime value, string timezone)
        {
            value = DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
            try
            {
                return string.IsNullOrEmpty(timezone) ? value : TimeZoneInfo.ConvertTimeToUtc(value, TimeZoneInfo.FindSystemTimeZoneById(timezone));
            }
            catch (TimeZoneNotFoundException) { }
            catch (InvalidTimeZoneException) { }
            return value;
        }
    }
}
