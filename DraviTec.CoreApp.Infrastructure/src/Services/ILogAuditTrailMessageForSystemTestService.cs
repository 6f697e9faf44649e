using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Writes the messages of a system test to the audit trail.
    /// </summary>
    public interface ILogAuditTrailMessageForSystemTestService
    {
        void LogSystemTestMessage(RalsatraMessage message);
    }
}
