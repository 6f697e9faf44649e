namespace DraviTec.CoreApp.PersistenceAccess.Repositories
{
    using NHibernate;
    using Unity;

    using Ralsatra.ApplicationFramework.Foundation.Data;

    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.AuditTrail;

    /// <summary>
    /// Writes the application's audit trail messages, each in a unit of work and transaction of
    /// its own, through the session factory that the persistence initialization registered.
    /// </summary>
    public class AuditTrailRepositoryProxy : IAuditTrailRepositoryProxy
    {
        private readonly IUnityContainer container;

        public AuditTrailRepositoryProxy(IUnityContainer container)
        {
            this.container = container;
        }

        public void SaveAuditTrailMessage(AuditTrailMessage auditTrailMessage)
        {
            IUnitOfWorkFactory unitOfWorkFactory = this.container.Resolve<IUnitOfWorkFactory>();
            using (IUnitOfWork unitOfWork = unitOfWorkFactory.Create())
            using (IGenericTransaction transaction = unitOfWork.StartTransaction())
            {
                new AuditTrailRepository(this.container.Resolve<ISessionFactory>()).SaveOrUpdate(auditTrailMessage);
                transaction.Commit();
            }
        }
    }
}
