using System;
using System.Globalization;

namespace PelmeTia
{
    public static class TimeConversionExt
    {
        /// <summary>
        /// How long ago the time was: "Just now", "5 minutes ago", "3 hours ago", "2 days ago", "4 months ago", "1 year ago".
        /// A time of unspecified kind is taken as UTC (the app stores DateTime.UtcNow ticks).
        /// </summary>
        public static string TimeConversion(this DateTime date)
        {
            TimeSpan span = DateTime.UtcNow - ToUtc(date);

            if (span.TotalMinutes < 1)
            {
                return "Just now";
            }
            if (span.TotalHours < 1)
            {
                return Ago((int)span.TotalMinutes, "minute");
            }
            if (span.TotalDays < 1)
            {
                return Ago((int)span.TotalHours, "hour");
            }
            if (span.TotalDays < 30)
            {
                return Ago((int)span.TotalDays, "day");
            }
            if (span.TotalDays < 365)
            {
                return Ago((int)(span.TotalDays / 30), "month");
            }
            return Ago((int)(span.TotalDays / 365), "year");
        }

        /// <summary>
        /// The local date and time for a reader: "5 Mar 2020, 4:07 PM".
        /// </summary>
        public static string ArticleViewTime(this DateTime date)
        {
            return ToUtc(date).ToLocalTime().ToString("d MMM yyyy, h:mm tt", CultureInfo.InvariantCulture);
        }

        static DateTime ToUtc(DateTime date)
        {
            if (date.Kind == DateTimeKind.Local)
            {
                return date.ToUniversalTime();
            }
            return DateTime.SpecifyKind(date, DateTimeKind.Utc);
        }

        static string Ago(int count, string unit)
        {
            return count + " " + unit + (count == 1 ? "" : "s") + " ago";
        }
    }
}
