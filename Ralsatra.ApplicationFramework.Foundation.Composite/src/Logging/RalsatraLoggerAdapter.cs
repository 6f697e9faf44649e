using System.Collections.Generic;
using Microsoft.Practices.Composite.Logging;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Category = Microsoft.Practices.Composite.Logging.Category;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Logging
{
    /// <summary>
    /// This class wraps the EnterpriseLibraryLoggerAdapter and provides the ILoggerFacade
    /// wrapper methods.
    /// </summary>
    public class RalsatraLoggerAdapter : EnterpriseLibraryLoggerAdapter, ILoggerFacade
    {
        #region Constructors

        public RalsatraLoggerAdapter()
            : this(null)
        {
        }

        /// <summary>
        /// A null dictionary is passed to the base when the parameterless constructor is used.
        /// </summary>
        public RalsatraLoggerAdapter(Dictionary<RalsatraLogDestination, string> nonDefaultLogFileNameSuffixes)
            : base(nonDefaultLogFileNameSuffixes)
        {
        }

        #endregion
        /// <summary>
        /// This method wraps the Log method in EnterpriseLibraryLoggerAdapter class.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="category"></param>
        /// <param name="priority"></param>
        public void Log(string message, Category category, Priority priority)
        {
            // Compute the map from the Composite category to the ralsatra defined log level.
            // The log category is always UseCase.
            RalsatraLogLevel logLevel = RalsatraLogLevel.Info;
            // Only the level varies. Every framework message is written under the UseCase
            // category.
            RalsatraLogCategory ralsatraLogCategory = RalsatraLogCategory.UseCase;
            // The levels shift up by one step: Debug becomes Info and Info becomes Notice. Any
            // other category keeps the Info default.
            switch (category)
            {
                case Category.Debug:
                    logLevel = RalsatraLogLevel.Info;
                    break;
                case Category.Exception:
                    logLevel = RalsatraLogLevel.Error;
                    break;
                case Category.Info:
                    logLevel = RalsatraLogLevel.Notice;
                    break;
                case Category.Warn:
                    logLevel = RalsatraLogLevel.Warn;
                    break;
            }
            LogString(logLevel, ralsatraLogCategory, message);
        }
    }
}
