/*
 * Declares a contract for recording user changes and session changes, each tied to a user id and a
 * localizable message.
 */
namespace Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging
{
    using System.Diagnostics.CodeAnalysis;
    using Ralsatra.ApplicationFramework.Internationalization;

    public interface IAuditTrailLogger
    {
        void LogUserChanges(string userId, RalsatraMessage message);

        void LogSessionChanges(string userId, RalsatraMessage message);
    }
}
