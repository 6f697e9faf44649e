using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DraviTec.CoreEngine.ObjectModel.AuditTrail;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// Repository interface of AuditTrail.
    /// </summary>
    public interface IAuditTrailProxy : IAuditTrailRepository
    {
        #region Public methods

        /// <summary>
        /// Fetches the audit trail message.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>List of Audit trail message details.</returns>
        IList<AuditTrailMessage> FetchAuditTrailMessage(AuditTrailFilterOption filter);

        /// <summary>
        /// Save the audit trail message.
        /// </summary>
        /// <param name="auditTrailMessage">The audit trail message.</param>
        void SaveAuditTrailMessage(AuditTrailMessage auditTrailMessage);

        #endregion //Public methods
    }
}
