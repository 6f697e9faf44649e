namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System.Collections.Generic;
    using NHibernate;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.Infrastructure.Utility;
    using DraviTec.CoreEngine.ObjectModel.AuditTrail;

    /// <summary>
    /// Keeps the audit trail in its own database (the audit trail connection string of the
    /// persistence section): each call runs on an audit trail repository of that database.
    /// </summary>
    public class AuditTrailRepositoryProxy : MultipleDatabaseRepositoryProxyBase<IAuditTrailProxy>, IAuditTrailProxy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuditTrailRepositoryProxy"/> class.
        /// </summary>
        /// <param name="sessionFactoryProxy">The session factory proxy.</param>
        /// <param name="loggerFacade">The logger facade.</param>
        public AuditTrailRepositoryProxy(ISessionFactoryProxy sessionFactoryProxy, IRalsatraLoggerFacade loggerFacade)
            : base(sessionFactoryProxy, loggerFacade)
        {
        }

        public IList<AuditTrailMessage> FetchAuditTrailMessage(AuditTrailFilterOption filter)
        {
            IList<AuditTrailMessage> messages = null;
            this.PerformInSingleTransaction(Constants.General.AuditTrail, repository => messages = repository.FetchAuditTrailMessage(filter));
            return messages;
        }

        public void SaveAuditTrailMessage(AuditTrailMessage auditTrailMessage)
        {
            this.PerformInSingleTransaction(Constants.General.AuditTrail, repository => repository.SaveAuditTrailMessage(auditTrailMessage));
        }

        protected override IAuditTrailProxy CreateRepository(ISessionFactory sessionFactory)
        {
            return new AuditTrailProxy(sessionFactory);
        }
    }
}
