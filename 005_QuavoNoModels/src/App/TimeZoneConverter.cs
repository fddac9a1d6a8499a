using System;

namespace QuavoNo.Models
{
    /// <summary>
    /// Shows server times in the event's own time zone; an unknown zone keeps the time as sent.
    /// </summary>
    internal static class TimeZoneConverter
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
    }
}
