namespace DraviTec.CoreApp.PersistenceAccess.Repositories
{
    using NHibernate;

    using Ralsatra.ApplicationFramework.NH.Persistence;

    using DraviTec.CoreApp.ObjectModel.AuditTrail;

    /// <summary>
    /// The audit trail messages in the session bound by the current unit of work.
    /// </summary>
    public class AuditTrailRepository : RepositoryBase<AuditTrailMessage, int>
    {
        public AuditTrailRepository(ISessionFactory sessionFactory)
            : base(sessionFactory)
        {
        }
    }
}
