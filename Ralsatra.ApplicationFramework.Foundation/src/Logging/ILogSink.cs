/*
 * Log target that receives one log entry per LogMessage call.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    public interface ILogSink
    {
        void LogMessage(RalsatraLogEntry entry);
    }
}
