/*
 * Hooks into NHibernate's statement preparation: the container given at construction supplies a
 * monitoring manager, and each prepared SQL statement passes through unchanged.
 */
using NHibernate;
using NHibernate.SqlCommand;
using Unity;
using DraviTec.CoreEngine.Infrastructure.Interfaces;

namespace DraviTec.CoreEngine.PersistenceAccess.NHibernateInterceptor
{
    public class SqlInterceptor : EmptyInterceptor, IInterceptor
    {
        #region Member Variables

        private readonly IUnityContainer Container;
        private IMonitoringManager _monitoringManager;

        #endregion

        #region Constructor(s)

        public SqlInterceptor(IUnityContainer container)
        {
            Container = container;
            // Resolved eagerly, so IMonitoringManager must already be registered in the container
            // when the interceptor is constructed, or construction fails.
            _monitoringManager = container.Resolve<IMonitoringManager>();
        }

        #endregion

        #region INHibernate Members

        /// <summary>
        /// This method is invoked by NH after preparing any sql statement.
        /// </summary>
        /// <param name="sql">The sql statement.</param>
        /// <returns></returns>
        SqlString IInterceptor.OnPrepareStatement(SqlString sql)
        {
            // Returning the same SqlString leaves the statement NHibernate executes exactly as it
            // was prepared.
            return sql;
        }
        #endregion
    }
}
