using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Unity;
using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;

namespace ConfigurationInstaller
{
    /// <summary>
    /// Exposes entry points to the logging facilities of the Installer.
    /// </summary>
    public static class Logger
    {
        private const int DefaultMaxLogFileSizeInMB = 10;
        private const int DefaultMaxNoOfLogFiles = 10;
        private const string DefaultLogDirectoryName = "Log";
        private const string DefaultLogFileNamePrefix = "ConfigurationInstaller";

        // Instance of logger used for Configuration Installer
        private static EnterpriseLibraryLoggerAdapter logger;

        /// <summary>
        /// Get logger instance
        /// </summary>
        /// <returns>logger</returns>
        public static IRalsatraLoggerFacade GetLogger()
        {
            // Returns null until InitializeLogger has run.
            return logger;
        }

        /// <summary>
        /// Initializes the logger after performing basic validations.
        /// </summary>
        /// <remarks>
        /// 1. In case of invalid log directory path values specified in the configuration file, default path will be used while
        ///   logging.
        /// 2. In case of invalid log file name prefix specified in the configuration file, default log file name prefix will be used,
        ///   while logging.
        /// 3. In case of invalid maximum log file size specified in the configuration file, default file size will be used,
        ///   while logging.
        /// 4. In case of invalid maximum number of log files specified in the configuration file, default value will be used,
        ///   while logging.
        /// </remarks>
        /// <param name="targetAppLogDirectoryPath">Log directory path of target app.</param>
        public static void InitializeLogger(string targetAppLogDirectoryPath)
        {
            // Global settings must be set before the adapter is created so that its sinks pick up
            // the folder, prefix, size and file count.
            InitializeGlobalSettings(targetAppLogDirectoryPath);
            logger = new EnterpriseLibraryLoggerAdapter();
            // Custom settings are applied after construction because they replace sinks the
            // adapter has already registered.
            OnApplyCustomLoggerSettings(logger);
        }

        /// <summary>
        /// Registers the instance logger.
        /// </summary>
        /// <param name="container">The container.</param>
        public static void RegisterInstance(IUnityContainer container)
        {
            // Registers the current static instance, so InitializeLogger must be called first or
            // the container holds null.
            container.RegisterInstance<IRalsatraLoggerFacade>(logger, new ContainerControlledLifetimeManager());
        }

        #region Private Methods

        /// <summary>
        /// Update Custom Logger settings only for sinks that is been configured
        /// If not default settings will be used.
        /// </summary>
        /// <param name="enterpriseLibraryLoggerAdapter">EnterpriseLibraryLoggerAdapter Instance</param>
        private static void OnApplyCustomLoggerSettings(EnterpriseLibraryLoggerAdapter enterpriseLibraryLoggerAdapter)
        {
            // Reads the Custom log configuration
            var logConfiguration = (NameValueCollection)ConfigurationManager.GetSection("LogConfiguration");
            // When the LogConfiguration section or its key is absent, the default sinks stay
            // unchanged.
            if (logConfiguration != null && logConfiguration["MainLogLevel"] != null)
            {
                var mainLogLevel = logConfiguration["MainLogLevel"].ToString();
                RalsatraLogLevel configuredLogLevel;
                // Enum.TryParse is case-sensitive here, so "debug" does not match DEBUG and the
                // defaults are kept.
                var isLogLevelExists = Enum.TryParse(mainLogLevel, out configuredLogLevel);
                if (isLogLevelExists)
                {
                    // Sinks are removed and added while RegisteredLogSinks is being enumerated, so
                    // this loop relies on that collection tolerating changes during iteration.
                    foreach (var item in enterpriseLibraryLoggerAdapter.RegisteredLogSinks)
                    {
                        // Verifies if item is of type MainLogSink
                        if (item is MainLogSink)
                        {
                            // The old main sink is dropped so that only one main sink, at the
                            // configured level, stays registered.
                            enterpriseLibraryLoggerAdapter.UnregisterLogSink(item);
                            // Register an instance of MainLogSink with the configured log category and log level.
                            var logSink = new MainLogSink();
                            // Every listed category gets the same configured level; a category
                            // left out of this list is not configured on the new sink.
                            var logSinkConfigurations = new List<RalsatraLogSinkConfiguration>();
                            logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.INFO, configuredLogLevel));
                            logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.DEBUG, configuredLogLevel));
                            logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.ERROR, configuredLogLevel));
                            logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.DIAGNOSTICS, configuredLogLevel));
                            logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.WARN, configuredLogLevel));
                            logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.UIACTION, configuredLogLevel));
                            logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.CONFIGURATION, configuredLogLevel));
                            logSinkConfigurations.Add(new RalsatraLogSinkConfiguration(RalsatraLogCategory.LOADED, configuredLogLevel));

                            enterpriseLibraryLoggerAdapter.RegisterLogSink(logSink, logSinkConfigurations);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize global settings based on parameters.
        /// </summary>
        /// <param name="targetAppLogDirectoryPath">Log directory path of target app.</param>
        private static void InitializeGlobalSettings(string targetAppLogDirectoryPath)
        {
            var logDirectoryPath = ConfigurationManager.AppSettings["LogDirectoryPath"];

            // Default log Configuration
            if (string.IsNullOrEmpty(logDirectoryPath))
            {
                // A null targetAppLogDirectoryPath makes Path.Combine throw ArgumentNullException.
                logDirectoryPath = Path.Combine(targetAppLogDirectoryPath, DefaultLogDirectoryName);
            }

            // Reached only when both the setting and the combined default are empty; it falls back
            // to the folder of the executing assembly.
            if (string.IsNullOrEmpty(logDirectoryPath))
            {
                logDirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            else if (!Path.IsPathRooted(logDirectoryPath))
            {
                // Relative paths are resolved against the assembly folder, not the working
                // directory, e.g. "Logs" becomes "<assemblyDir>\Logs".
                logDirectoryPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), logDirectoryPath);
            }

            GlobalApplicationSettings.LogDirectoryPath = logDirectoryPath;

            var fileNamePrefix = ConfigurationManager.AppSettings["LogFileNamePrefix"];
            // An empty prefix or one with characters not allowed in file names falls back to the
            // default prefix.
            if (string.IsNullOrEmpty(fileNamePrefix) || FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(fileNamePrefix))
            {
                fileNamePrefix = DefaultLogFileNamePrefix;
            }

            GlobalApplicationSettings.LogFileNamePrefix = fileNamePrefix;

            var logFileSizeConfigValue = ConfigurationManager.AppSettings["MaxLogFileSizeInMB"];
            if (!string.IsNullOrEmpty(logFileSizeConfigValue))
            {
                try
                {
                    // Only format and overflow errors are caught; zero or negative values pass
                    // through unchanged, e.g. "0" sets a size of 0.
                    GlobalApplicationSettings.MaxLogFileSizeInMB = Convert.ToInt32(logFileSizeConfigValue, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    GlobalApplicationSettings.MaxLogFileSizeInMB = DefaultMaxLogFileSizeInMB;
                }
                catch (OverflowException)
                {
                    GlobalApplicationSettings.MaxLogFileSizeInMB = DefaultMaxLogFileSizeInMB;
                }
            }
            else
            {
                GlobalApplicationSettings.MaxLogFileSizeInMB = DefaultMaxLogFileSizeInMB;
            }

            var maxLogFileConfigValue = ConfigurationManager.AppSettings["MaxNoOfLogFiles"];
            if (!string.IsNullOrEmpty(maxLogFileConfigValue))
            {
                try
                {
                    // Same rule as the file size: "abc" or "99999999999" falls back to 10, while
                    // "-1" is stored as is.
                    GlobalApplicationSettings.MaxNoOfLogFiles = Convert.ToInt32(maxLogFileConfigValue, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    GlobalApplicationSettings.MaxNoOfLogFiles = DefaultMaxNoOfLogFiles;
                }
                catch (OverflowException)
                {
                    GlobalApplicationSettings.MaxNoOfLogFiles = DefaultMaxNoOfLogFiles;
                }
            }
            else
            {
                GlobalApplicationSettings.MaxNoOfLogFiles = DefaultMaxNoOfLogFiles;
            }

            var uiCiultureConfigValue = ConfigurationManager.AppSettings["UICulture"];
            if (string.IsNullOrEmpty(uiCiultureConfigValue))
            {
                GlobalApplicationSettings.UserInterfaceCultureInfo = Thread.CurrentThread.CurrentUICulture;
            }
            else
            {
                try
                {
                    // An unknown culture name throws, and the thread's UI culture is used instead.
                    GlobalApplicationSettings.UserInterfaceCultureInfo = new CultureInfo(uiCiultureConfigValue);
                }
                catch (ArgumentException)
                {
                    GlobalApplicationSettings.UserInterfaceCultureInfo = Thread.CurrentThread.CurrentUICulture;
                }
            }
        }

        #endregion
    }
}
