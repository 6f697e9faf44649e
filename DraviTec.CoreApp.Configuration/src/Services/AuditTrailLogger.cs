namespace DraviTec.CoreApp.Configuration.Services
{
    using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Writes the user and session changes into the audit trail category of the application log.
    /// The messages already name the acting user.
    /// </summary>
    public class AuditTrailLogger : IAuditTrailLogger
    {
        private readonly IRalsatraLoggerFacade _logger;

        public AuditTrailLogger(IRalsatraLoggerFacade logger)
        {
            _logger = logger;
        }

        public void LogUserChanges(string userId, RalsatraMessage message)
        {
            _logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.AuditTrail, message);
        }

        public void LogSessionChanges(string userId, RalsatraMessage message)
        {
            _logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.AuditTrail, message);
        }
    }
}
