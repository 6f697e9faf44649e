namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System;
    using NHibernate;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;

    /// <summary>
    /// Base of the repository proxies that work on more than one database: the session factory
    /// proxy hands out a factory per database name, and each call runs on a repository bound to
    /// that factory, in a unit of work and a transaction of its own.
    /// </summary>
    /// <typeparam name="TRepository">The repository the proxy hands its calls to.</typeparam>
    public abstract class MultipleDatabaseRepositoryProxyBase<TRepository>
    {
        private readonly IRalsatraLoggerFacade loggerFacade;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultipleDatabaseRepositoryProxyBase{TRepository}"/> class.
        /// </summary>
        /// <param name="sessionFactoryProxy">The session factory proxy.</param>
        /// <param name="loggerFacade">The logger facade.</param>
        protected MultipleDatabaseRepositoryProxyBase(ISessionFactoryProxy sessionFactoryProxy, IRalsatraLoggerFacade loggerFacade)
        {
            this.SessionFactoryProxy = sessionFactoryProxy;
            this.loggerFacade = loggerFacade;
        }

        /// <summary>
        /// Gets the session factory proxy.
        /// </summary>
        protected ISessionFactoryProxy SessionFactoryProxy { get; private set; }

        /// <summary>
        /// Creates the repository bound to the given session factory.
        /// </summary>
        /// <param name="sessionFactory">The session factory of one database.</param>
        /// <returns>The repository.</returns>
        protected abstract TRepository CreateRepository(ISessionFactory sessionFactory);

        /// <summary>
        /// Runs the action on the repository of the named database, in one transaction that is
        /// committed when the action returns and rolled back when it throws.
        /// </summary>
        /// <param name="databaseName">The database name.</param>
        /// <param name="action">The work to do with the repository.</param>
        protected void PerformInSingleTransaction(string databaseName, Action<TRepository> action)
        {
            ISessionFactory sessionFactory = this.SessionFactoryProxy.GetFactory(databaseName);
            IUnitOfWorkFactory unitOfWorkFactory = new UnitOfWorkFactory(this.loggerFacade, sessionFactory);
            using (IUnitOfWork unitOfWork = unitOfWorkFactory.Create())
            using (IGenericTransaction transaction = unitOfWork.StartTransaction())
            {
                action(this.CreateRepository(sessionFactory));
                transaction.Commit();
            }
        }
    }
}
