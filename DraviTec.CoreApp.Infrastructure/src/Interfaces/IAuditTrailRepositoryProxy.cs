using DraviTec.CoreApp.ObjectModel.AuditTrail;

namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// Writes the application's messages to the audit trail.
    /// </summary>
    public interface IAuditTrailRepositoryProxy
    {
        void SaveAuditTrailMessage(AuditTrailMessage auditTrailMessage);
    }
}
