/*
 * Declares the logging entry point. Messages are logged by level and category, and exceptions by
 * category. IsLogEnabled lets callers test a level and category before building a message. Sinks
 * are registered together with their configurations and unregistered by instance.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Ralsatra.ApplicationFramework.Internationalization;

    public interface IRalsatraLoggerFacade
    {
        void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper);

        void Log(RalsatraLogCategory category, Exception ex, bool ignoreException);

        void Log(RalsatraLogCategory category, Exception ex);

        bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category);

        void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations);

        void UnregisterLogSink(ILogSink sink);
    }
}
