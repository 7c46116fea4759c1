// Stand-in for NI VeriStand's NationalInstruments.VeriStand.Internal assembly (not available here); written from its callers in src/.
using System;

namespace NationalInstruments.VeriStand.Internal
{
    public static class TimeConvertor
    {
        private static readonly DateTime LabVIEWEpoch = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Converts a LabVIEW timestamp (seconds since 1904-01-01 00:00:00 UTC) to local time.
        /// </summary>
        public static DateTime LabVIEWTimestampToDateTime(double timestamp)
        {
            return LabVIEWEpoch.AddTicks((long)Math.Round(timestamp * TimeSpan.TicksPerSecond)).ToLocalTime();
        }
    }
}
