using System.Diagnostics;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// A trace listener for the WPF trace sources (data binding errors and the like): every
    /// line traced goes to the application logger as a warning in the WpfTrace category.
    /// </summary>
    public class RalsatraPresentationTraceListener : TraceListener
    {
        private readonly IRalsatraLoggerFacade logger;

        public RalsatraPresentationTraceListener(IRalsatraLoggerFacade logger)
        {
            this.logger = logger;
        }

        public override void Write(string message)
        {
            this.WriteLine(message);
        }

        public override void WriteLine(string message)
        {
            this.logger.Log(RalsatraLogLevel.Warning, RalsatraLogCategory.WpfTrace, new FixedValueRalsatraMessage(message));
        }
    }
}
