/*
 * Process-wide, mutable settings kept in static auto-properties with no initial values: until
 * assigned, the strings and the culture are null, the integers are 0 and RsmEnabled is false.
 */
using System.Globalization;

namespace Ralsatra.ApplicationFramework.Foundation.Utility.Settings
{
    public static class GlobalApplicationSettings
    {
        public static string LogDirectoryPath { get; set; }

        public static string LogFileNamePrefix { get; set; }

        public static int MaxLogFileSizeInMB { get; set; }

        public static int MaxNoOfLogFiles { get; set; }

        public static CultureInfo UserInterfaceCultureInfo { get; set; }

        public static bool RsmEnabled { get; set; }

        public static string RsmBrokerAddress { get; set; }

        public static string RsmUserDbIdPrefix { get; set; }
    }
}
