using NHibernate.Cfg;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// The persistence initialization service processes the hibernate configuration files
    /// and generates all database mappings as well as creates all tables
    /// that we need to store objects. It can also build a session factory.
    /// </summary>
    public interface IPersistenceInitializationService
    {
        /// <summary>
        /// Creates the hibernate mappings and database schema.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Configures the persistence.
        /// </summary>
        /// <returns>The NHibernate configuration object.</returns>
        Configuration ConfigurePersistence();

        /// <summary>
        /// Configures the persistence.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        /// <returns>The configuration object.</returns>
        Configuration ConfigurePersistence(string databaseName);

        /// <summary>
        /// Determines whether is production database name the specified database name.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        /// <returns>True if supplipied string is the production database name. flase otherwise.</returns>
        bool IsProductionDatabaseName(string databaseName);

        /// <summary>
        /// Gets the connection string for.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        /// <returns>Connection string to database.</returns>
        string GetConnectionStringFor(string databaseName);
    }
}
