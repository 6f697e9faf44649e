/*
 * Tests the file logging. The Enterprise Library adapter writes each entry to main, error and
 * hardware log files according to level and category, in a fixed line format. The rolling listener
 * moves a full file aside and keeps only a limited number of rolled files. LogFileFormatter
 * decides whether a log line's time stamp falls within a range. ReadLines reads log files that the
 * logger may still hold open.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
using Ralsatra.ApplicationFramework.Internationalization;
using Xunit;

namespace Ralsatra.ApplicationFramework.Foundation.Tests
{
    public class LoggerTests
    {
        /// <summary>
        /// FileShare.ReadWrite and Delete allow reading while a writer still has the file open.
        /// Empty entries are dropped and the trailing '\r' is trimmed, so lines compare the same
        /// with either line ending.
        /// </summary>
        private static string[] ReadLines(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
            }
        }

        [Fact]
        public void LoggerWritesEntriesAtOrAboveTheConfiguredLevelToMainErrorAndHardwareLogs()
        {
            var directory = Path.Combine(Path.GetTempPath(), "loggertest-" + Guid.NewGuid().ToString("N"));
            // Static settings, set before the adapter is created: log directory, file prefix, 1 MB
            // file size and two files.
            GlobalApplicationSettings.LogDirectoryPath = directory;
            GlobalApplicationSettings.LogFileNamePrefix = "Test";
            GlobalApplicationSettings.MaxLogFileSizeInMB = 1;
            GlobalApplicationSettings.MaxNoOfLogFiles = 2;

            var logger = new EnterpriseLibraryLoggerAdapter();
            try
            {
                logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.Service, new FixedValueRalsatraMessage("service started"));
                // Verbose is below the level the Service category logs at, so this line appears in
                // no file.
                logger.Log(RalsatraLogLevel.Verbose, RalsatraLogCategory.Service, new FixedValueRalsatraMessage("too verbose"));
                logger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.HardwareCommunication, new FixedValueRalsatraMessage("robot lost"));

                Assert.False(logger.IsLogEnabled(RalsatraLogLevel.Verbose, RalsatraLogCategory.Service));

                // File names follow the pattern prefix, hyphen, log kind, ".log".
                var main = ReadLines(Path.Combine(directory, "Test-Main.log"));
                var error = ReadLines(Path.Combine(directory, "Test-Error.log"));
                var hardware = ReadLines(Path.Combine(directory, "Test-Hardware.log"));

                // "<local time stamp> <category padded> <level padded> <message>"
                var line = Assert.Single(main);
                // The category and level are padded with spaces, so the pattern allows one or more
                // spaces after each.
                Assert.Matches(new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3} Service +Information +service started$"), line);

                // HWComm is how the HardwareCommunication category is written. The Error entry
                // lands in both the error and hardware logs but not in main, which holds only the
                // Service line.
                Assert.Matches(new Regex(@" HWComm +Error +robot lost$"), Assert.Single(error));
                Assert.Matches(new Regex(@" HWComm +Error +robot lost$"), Assert.Single(hardware));
            }
            finally
            {
                // The adapter is shut down and disposed before its directory is deleted.
                logger.Shutdown();
                logger.Dispose();
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void FullLogFileRollsOverAndOnlyTheNewestRolledFilesAreKept()
        {
            var directory = Path.Combine(Path.GetTempPath(), "rolltest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            var fileName = Path.Combine(directory, "Test-Main.log");
            // The listener is built directly for one file. It uses the given timestamp pattern for
            // rolled names, Increment when a rolled name already exists, and no time-based
            // rolling.
            var listener = new RalsatraRollingFlatFileTraceListener(
                fileName, string.Empty, string.Empty, new LogFileFormatter(new System.Collections.Specialized.NameValueCollection()), 1, 1, "yyyyMMdd_HHmmss",
                Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.RollFileExistsBehavior.Increment,
                Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.RollInterval.None);
            try
            {
                // The 1 MiB filler is written straight to the listener's writer, so the file is
                // over the limit before the next entry is traced.
                var fill = new string('x', 1024 * 1024);
                for (var round = 1; round <= 2; round++)
                {
                    listener.Writer.Write(fill);
                    listener.TraceData(null, "Other", System.Diagnostics.TraceEventType.Information, 0, new Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry("entry " + round, "Other", 4, 0, System.Diagnostics.TraceEventType.Information, string.Empty, null));
                    // Each round the traced entry triggers a roll, so the live file holds only
                    // that entry. Round 2 rolls a file holding "entry 1" followed by the filler.
                    Assert.EndsWith("entry " + round, Assert.Single(ReadLines(fileName)));
                }

                // Two rolls happened; MaxRollFiles = 1 keeps the newest rolled file only.
                var rolled = Assert.Single(Directory.GetFiles(directory, "Test-Main.*.log"));
                // The kept rolled file is the one from round 2, which is why its first line ends
                // with "entry 1".
                Assert.EndsWith("entry 1", ReadLines(rolled).First());
            }
            finally
            {
                listener.Shutdown();
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void LoglineMatchTellsLinesInsideOutsideAndUnparsable()
        {
            var start = new DateTime(2012, 1, 1, 10, 0, 0);
            var end = start.AddHours(1);

            // The end of the range is inclusive: 11:00:00.000 matches, while one millisecond later
            // does not.
            Assert.Equal(LoglineMatch.Match, LogFileFormatter.DoesLoglineMatch("2012-01-01 11:00:00.000 Other Error x", start, end));
            Assert.Equal(LoglineMatch.NoMatch, LogFileFormatter.DoesLoglineMatch("2012-01-01 11:00:00.001 Other Error x", start, end));
            // A line too short to hold a time stamp is Unrecognized, not NoMatch.
            Assert.Equal(LoglineMatch.Unrecognized, LogFileFormatter.DoesLoglineMatch("short", start, end));
        }
    }
}
