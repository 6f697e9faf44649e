namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using NHibernate;
    using NHibernate.Engine;

    using Ralsatra.ApplicationFramework.Foundation.Data;

    /// <summary>
    /// Session factory proxy giving access to factories per data source.
    /// </summary>
    public interface ISessionFactoryProxy : ISessionFactoryImplementor
    {
        /// <summary>
        /// Overloaded overridde to GetFactory method.
        /// </summary>
        /// <param name="dataSourceName">Data source name.</param>
        /// <returns>ISesseionFactory.</returns>
        ISessionFactory GetFactory(string dataSourceName);

        /// <summary>
        /// Overloaded overridde to GetFactory method.
        /// </summary>
        /// <param name="dataSourceName">Data source name.</param>
        /// <param name="ambientSession">Ambient session.</param>
        /// <returns>ISesseionFactory.</returns>
        ISessionFactory GetFactory(string dataSourceName, ISession ambientSession);

        /// <summary>
        /// Returns unit of work with the given name and session reference.
        /// </summary>
        /// <param name="dataSourceName">Name of the data source.</param>
        /// <param name="ambientSession">NHibernate session to which the unit of work needs to be attached.</param>
        /// <returns>A unit of work.</returns>
        IUnitOfWork GetAttachedUnitOfWork(string dataSourceName, ISession ambientSession);
    }
}
