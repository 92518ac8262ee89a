using System;

namespace DateTimeExtension
{
    /// <summary>
    /// Day-level helpers for dates.
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// The date alone, at midnight.
        /// </summary>
        public static DateTime GetDate(this DateTime date)
        {
            return date.Date;
        }

        /// <summary>
        /// The number of whole days since 1 January of year 1.
        /// </summary>
        public static long ToDayNumber(this DateTime date)
        {
            return date.Ticks / TimeSpan.TicksPerDay;
        }

        /// <summary>
        /// The seconds from 1 January 1970 to the date, read as it is, with no time zone change.
        /// </summary>
        public static long DateTimeToUnixTimestamp(DateTime date)
        {
            return (long)(date - DateTime.UnixEpoch).TotalSeconds;
        }
    }
}
