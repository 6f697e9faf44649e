using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Writes the start and end of the system, maintenance and cleaning tests into the audit
    /// trail category of the application log, as the application's audit trail logger does.
    /// </summary>
    public class LogAuditTrailMessageForSystemTestService : ILogAuditTrailMessageForSystemTestService
    {
        private readonly IRalsatraLoggerFacade logger;

        public LogAuditTrailMessageForSystemTestService(IRalsatraLoggerFacade logger)
        {
            this.logger = logger;
        }

        public void LogSystemTestMessage(RalsatraMessage message)
        {
            this.logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.AuditTrail, message);
        }
    }
}
