/*
 * Checks that messages logged through the Prism logging interface reach a registered sink under
 * the UseCase category, with each Prism category turned into a Ralsatra level. The test points the
 * static log settings at a fresh temp directory and creates the adapter. It registers a recording
 * sink, logs four messages through the ILoggerFacade view of the adapter, and compares the
 * messages, categories and levels in the order they arrived. The finally block shuts the adapter
 * down, disposes it and removes the directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Composite.Logging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Logging;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
using Xunit;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Tests
{
    public class RalsatraLoggerAdapterTests
    {
        /// <summary>
        /// Keeps entries in arrival order, so the assertions can compare whole sequences rather
        /// than just membership.
        /// </summary>
        private class RecordingSink : ILogSink
        {
            public readonly List<RalsatraLogEntry> Entries = new List<RalsatraLogEntry>();

            public void LogMessage(RalsatraLogEntry entry)
            {
                Entries.Add(entry);
            }
        }

        [Fact]
        public void PrismLogCallsReachTheLoggerUnderUseCaseWithTheMappedLevel()
        {
            var directory = Path.Combine(Path.GetTempPath(), "prismlog-" + Guid.NewGuid().ToString("N"));
            // The settings are static and shared by the whole process, so they are set before the
            // adapter is created; the Guid suffix keeps this run apart from any other.
            GlobalApplicationSettings.LogDirectoryPath = directory;
            GlobalApplicationSettings.LogFileNamePrefix = "Test";

            var adapter = new RalsatraLoggerAdapter();
            var sink = new RecordingSink();
            try
            {
                // One configuration entry: the sink subscribes to UseCase at Notice.
                adapter.RegisterLogSink(sink, new List<RalsatraLogSinkConfiguration> { new RalsatraLogSinkConfiguration(RalsatraLogCategory.UseCase, RalsatraLogLevel.Notice) });
                ILoggerFacade facade = adapter;

                // Priority varies across the calls, but the expected levels depend only on the
                // Prism category.
                facade.Log("module failed", Category.Exception, Priority.High);
                facade.Log("module slow", Category.Warn, Priority.Low);
                facade.Log("module loaded", Category.Debug, Priority.None);
                facade.Log("catalog read", Category.Info, Priority.None);

                Assert.Equal(new[] { "module failed", "module slow", "module loaded", "catalog read" }, sink.Entries.Select(e => e.Message).ToArray());
                Assert.All(sink.Entries, e => Assert.Equal(RalsatraLogCategory.UseCase, e.Category));
                // Mapping traced per call: Exception gives Error, Warn gives Warning, Debug gives
                // Information, Info gives Notice.
                Assert.Equal(new[] { RalsatraLogLevel.Error, RalsatraLogLevel.Warning, RalsatraLogLevel.Information, RalsatraLogLevel.Notice }, sink.Entries.Select(e => e.Level).ToArray());
            }
            finally
            {
                // Shutdown runs before Dispose; the directory is deleted only if the run created
                // it.
                adapter.Shutdown();
                adapter.Dispose();
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, true);
                }
            }
        }
    }
}
