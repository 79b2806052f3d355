using System;

namespace VALSALOR.Tools
{
    /// <summary>
    /// Compares two moments to the minute, allowing a time span between them.
    /// </summary>
    public static class JF_Time_cls
    {
        /// <summary>
        /// True when date, hour and minute of both moments lie at most TimeSpan_p apart.
        /// </summary>
        public static bool DateTimeCompareByDateHourMin(DateTime DateTime1_p, DateTime DateTime2_p, TimeSpan TimeSpan_p)
        {
            TimeSpan Diff = ToMinute(DateTime1_p) - ToMinute(DateTime2_p);
            return Diff.Duration() <= TimeSpan_p.Duration();
        }

        /// <summary>
        /// True when hour and minute of both moments lie at most TimeSpan_p apart; the dates are
        /// not compared.
        /// </summary>
        public static bool DateTimeCompareByHourMin(DateTime DateTime1_p, DateTime DateTime2_p, TimeSpan TimeSpan_p)
        {
            TimeSpan Diff = new TimeSpan(DateTime1_p.Hour, DateTime1_p.Minute, 0) - new TimeSpan(DateTime2_p.Hour, DateTime2_p.Minute, 0);
            return Diff.Duration() <= TimeSpan_p.Duration();
        }

        private static DateTime ToMinute(DateTime DateTime_p)
        {
            return new DateTime(DateTime_p.Year, DateTime_p.Month, DateTime_p.Day, DateTime_p.Hour, DateTime_p.Minute, 0);
        }
    }
}
