using System;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Ralsatra.ApplicationFramework.Internationalization;
using NHibernate;
using NHibernate.Cfg;

namespace Ralsatra.ApplicationFramework.NH.Persistence.Utils
{
  /// <summary>
  /// Creates a <see cref="ISessionFactory" />and builds a schema in a SQL Server database for unit testing.
  /// </summary>
  public interface IDatabaseHelper : IDisposable
  {
    /// <summary>
    /// Gets the session factory from the NHibernate configuration. If thread-local sessions are configured,
    /// subsequent calls will give the same session.
    /// </summary>
    /// <value>The session factory.</value>
    /// <remarks>
    /// Client code must call <see cref="ISession.Disconnect"/> and <see cref="ISession.Reconnect()"/>
    /// when using a socket connection. See http://www.nhforge.org/wikis/howtonh/nhibernate-with-thread-local-sessions.aspx. <para/>
    /// Modified from <a href="http://www.codeproject.com/KB/testing/UnitTesting_DB.aspx">the origin code</a>.
    /// </remarks>
    ISessionFactory SessionFactory { get; }

    /// <summary>
    /// Re-creates the database and schema.
    /// </summary>
    /// <remarks>
    /// if no <see cref="ISessionFactory" /> has been obtained yet, builds schema de-novo;<para/>
    /// else close the session factory and (re)open a new one and build schema.
    /// </remarks>
    [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "OL: Naming is intended.")]
    [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "OL: Naming is intended.")]
    void ReCreateDb();

    /// <summary>
    /// Create a new database.
    /// </summary>
    void CreateDatabase();

    /// <summary>
    /// Deletes the database.
    /// </summary>
    void DeleteDatabase();

    /// <summary>Gets the connection string.</summary>
    string ConnectionString { get; }

    /// <summary>
    /// Executes the queries in stream.
    /// </summary>
    /// <param name="queryStream">The query stream.</param>
    void ExecuteQueries(Stream queryStream);

    /// <summary>
    /// Executes the queries in file.
    /// </summary>
    /// <param name="queryFilePathName">Name of the file.</param>
    void ExecuteQueries(string queryFilePathName);
  }
}
