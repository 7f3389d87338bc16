/*
 * Converts between Unix time in whole seconds and UTC DateTime values, and reports a fixed request
 * queue length.
 */
using System;

namespace DalteTo
{
    public class Helpers
    {
        public static int GetCurrentRequestApplicationPoolQueueLength()
        {
            return 1000;
        }

        public static DateTime UnixTimeToDateTime(ulong unixTime)
        {
            DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Each second is 10,000,000 ticks, so 60 gives 600,000,000 ticks, one minute past the
            // epoch.
            long ticks = (long)unixTime * TimeSpan.TicksPerSecond;
            TimeSpan timeSpan = new TimeSpan(ticks);
            return new DateTime(dtDateTime.Add(timeSpan).Ticks, DateTimeKind.Utc);
        }

        public static int DateTimeToUnixTime(DateTime argTime)
        {
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            TimeSpan diff = argTime.ToUniversalTime() - origin;
            // The cast truncates fractional seconds.
            return (int)diff.TotalSeconds;
        }
    }
}
